using System;
using System.IO;
using UnityEngine;
using Xunit;

// Each test starts the example's levels and plays them by its commands, as a player would.
// The engine is one static world, so the tests stay in this one class and run one at a time.
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        Program.Start();
    }

    static void Play(params string[] commands)
    {
        foreach (string command in commands)
        {
            Program.Command(command);
        }
    }

    static Click Block(int place)
    {
        return Program.Row()[place].GetComponent<Click>();
    }

    static int Turns(int place)
    {
        return Program.Row()[place].GetComponent<TimerGuy>().turnsLeft;
    }

    static bool Shows(int place, string child)
    {
        return Program.Row()[place].transform.Find(child).gameObject.activeSelf;
    }

    [Fact]
    public void ClickStandsANormalGuyTwoUnitsUpAndASecondClickLaysItBack()
    {
        float start = Block(0).transform.position.y;
        Play("click 0");
        Assert.True(Block(0).standing);
        Assert.Equal(start + 2, Block(0).transform.position.y);
        Play("click 0");
        Assert.False(Block(0).standing);
        Assert.Equal(start, Block(0).transform.position.y);
    }

    [Fact]
    public void AKnockBreaksTheShieldOfAStandingShieldedBlockAndTheNextKnockTopplesIt()
    {
        Play("key 2", "click 1");
        Assert.True(Shows(1, "Shield"));
        Play("click 0");
        Assert.True(Block(1).standing);
        Assert.True(Shows(1, "BrokenShield"));
        Assert.False(Shows(1, "Shield"));
        Play("click 0", "click 0");
        Assert.False(Block(1).standing);
        Play("click 1");
        Assert.True(Shows(1, "Shield"));
        Assert.False(Shows(1, "BrokenShield"));
    }

    [Fact]
    public void AReverseThatRaisesATimerGuyGivesItThreeTurnsAndLeavesItStanding()
    {
        Play("key 2", "click 2");
        Assert.True(Block(3).standing);
        Assert.Equal(3, Turns(3));
    }
}
