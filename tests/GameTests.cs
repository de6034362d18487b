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
}
