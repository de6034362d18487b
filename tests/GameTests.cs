/*
 * Plays the example's levels through Program.Command exactly as typed lines and checks the row's
 * blocks through Program.Row. Console output goes into a StringWriter, so printed sound names and
 * messages can be asserted. xUnit builds a fresh instance for each test, so each constructor
 * redirects output and runs Program.Start, which loads level 0 again and runs 30 frames; only that
 * test's output is captured. Block, Turns and Shows read a place's Click, its TimerGuy turn count,
 * and whether a named child icon is active. "key 2" moves one level forward, so several tests
 * press it first to reach level 1 or 2.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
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
        // Output is redirected before Start, so the start-up lines, such as the music track
        // played, land in output too.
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
        // Exact float equality holds because the tween's last step writes its end value itself,
        // provided the tween ends within the command's 30 frames.
        Assert.Equal(start + 2, Block(0).transform.position.y);
        Play("click 0");
        Assert.False(Block(0).standing);
        Assert.Equal(start, Block(0).transform.position.y);
    }

    [Fact]
    public void AKnockBreaksTheShieldOfAStandingShieldedBlockAndTheNextKnockTopplesIt()
    {
        // key 2 loads level 1, where place 0 is KnockDownNeighbors and place 1 Shielded; raising
        // place 1 shows its Shield.
        Play("key 2", "click 1");
        Assert.True(Shows(1, "Shield"));
        Play("click 0");
        Assert.True(Block(1).standing);
        Assert.True(Shows(1, "BrokenShield"));
        Assert.False(Shows(1, "Shield"));
        // Two more clicks on place 0 give the second knock, which topples place 1.
        Play("click 0", "click 0");
        Assert.False(Block(1).standing);
        Play("click 1");
        Assert.True(Shows(1, "Shield"));
        Assert.False(Shows(1, "BrokenShield"));
    }

    [Fact]
    public void AReverseThatRaisesATimerGuyGivesItThreeTurnsAndLeavesItStanding()
    {
        // On level 1, place 2 is ReverseNeighbors and place 3 TimerGuy; the reverse raises the
        // lying TimerGuy with 3 turns.
        Play("key 2", "click 2");
        Assert.True(Block(3).standing);
        Assert.Equal(3, Turns(3));
    }

    [Fact]
    public void StartLoadsLevelZeroWithTheBlocksLyingAndPlaysOneTrack()
    {
        Assert.Equal(0, Application.loadedLevel);
        foreach (GameObject block in Program.Row())
        {
            Assert.False(block.GetComponent<Click>().standing);
            Assert.Equal(block.GetComponent<Click>().GetStartHeight(), block.transform.position.y);
        }
        Assert.Single(Regex.Matches(output.ToString(), "plays (summer|getLucky|power)"));
    }

    [Fact]
    public void AClickPlaysABubbleAndTweensTheBlockUpWithABounce()
    {
        Transform block = Program.Row()[0].transform;
        // Calling Engine directly runs just two frames: the first sends OnMouseDown, the second
        // advances the tweens by one 1/60 s step, so the block is caught mid-bounce.
        Engine.Click(block.gameObject);
        Engine.Frame();
        Engine.Frame();
        Assert.Matches("plays bubble[1-4]", output.ToString());
        Assert.True(block.localScale.y > 1);
        Assert.InRange(block.position.y, 0.01f, 1.99f);
        // Run(1) is 60 more frames, enough for the tweens to reach their end values.
        Engine.Run(1);
        Assert.Equal(2, block.position.y);
        Assert.Equal(1, block.localScale.y);
    }

    [Fact]
    public void RaiseMeUpStandsItsLyingNeighboursAndItself()
    {
        Play("click 0", "click 1");
        Assert.True(Block(0).standing);
        Assert.True(Block(1).standing);
        Assert.True(Block(2).standing);
    }

    [Fact]
    public void KnockDownAtTheLeftEndKnocksItsOneStandingNeighbourAndStands()
    {
        Play("key 2", "click 2", "click 0");
        Assert.False(Block(1).standing);
        Assert.True(Block(0).standing);
        Assert.True(Block(2).standing);
    }

    [Fact]
    public void AReverseBreaksANeighboursShieldAndLaysAStandingTimerGuyDown()
    {
        Play("key 2", "click 1", "click 3", "click 2");
        Assert.True(Block(1).standing);
        Assert.True(Shows(1, "BrokenShield"));
        Assert.False(Block(3).standing);
        Assert.Equal(0, Turns(3));
        Assert.True(Block(2).standing);
    }

    [Fact]
    public void APairToggleTogglesTheOtherPairToggleAndItself()
    {
        // Two key 2 presses reach level 2: PairToggle at places 0 and 2, OldShielded at 1.
        Play("key 2", "key 2", "click 0");
        Assert.True(Block(0).standing);
        Assert.True(Block(2).standing);
        Assert.False(Block(1).standing);
        Play("click 2");
        Assert.False(Block(0).standing);
        Assert.False(Block(2).standing);
    }

    [Fact]
    public void ATimerGuyShowsItsTurnsAndFallsWhenOtherClicksUseThemUp()
    {
        Play("key 2", "click 3");
        Assert.Equal("3", Program.Row()[3].GetComponentInChildren<UnityEngine.UI.Text>().text);
        Play("click 3");
        Assert.Equal(0, Turns(3));
        // Raised again with 3 turns, the TimerGuy survives two clicks on place 4 and falls on the
        // third.
        Play("click 3", "click 4", "click 4");
        Assert.True(Block(3).standing);
        Play("click 4");
        Assert.False(Block(3).standing);
        Assert.Equal("0", Program.Row()[3].GetComponentInChildren<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void AnOldShieldedBlockIsShieldedWhileItStands()
    {
        Play("key 2", "key 2", "click 1");
        Assert.Equal("shield", Program.Row()[1].GetComponent<MeshRenderer>().material.name);
        Assert.True(Program.Row()[1].GetComponent<OldShielded>().getShielded());
        Play("click 1");
        Assert.Equal("plain", Program.Row()[1].GetComponent<MeshRenderer>().material.name);
        Assert.False(Program.Row()[1].GetComponent<OldShielded>().getShielded());
    }

    [Fact]
    public void TheSecondKindsDoOnlyTheirNeighboursPartAndAtTheRightEndFlipTheOneNeighbour()
    {
        // On level 2, place 3 is SecondRaiseMeUp and place 5, at the right end,
        // SecondRevNeighbors, so its reverse has only place 4 to flip.
        Play("key 2", "key 2", "click 3");
        Assert.True(Block(2).standing);
        Assert.True(Block(4).standing);
        Assert.False(Block(3).standing);
        Play("click 5");
        Assert.False(Block(4).standing);
        Assert.False(Block(5).standing);
        Block(3).toggle(false);
        Play("click 4");
        Assert.False(Block(3).standing);
        Assert.False(Block(4).standing);
    }

    [Fact]
    public void AWinCheersAndLoadsTheNextLevelOnlyAfterTwoSeconds()
    {
        // Click 0 alone leaves place 2 lying, so there is no win yet; click 1 stands the rest.
        Play("click 0");
        Assert.DoesNotContain("You totes did it!", output.ToString());
        Play("click 1");
        Assert.Contains("You totes did it!", output.ToString());
        Assert.Contains("plays particles", output.ToString());
        Assert.Matches("plays cheers[1-4]", output.ToString());
        // The winning command already ran 0.5 s, so 1.3 s more makes 1.8 s, still level 0, and 0.3
        // s more makes 2.1 s, past the two seconds.
        Engine.Run(1.3f);
        Assert.Equal(0, Application.loadedLevel);
        Engine.Run(0.3f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LevelKeysMoveBetweenLevelsAndStopAtTheFirstAndTheLast()
    {
        Play("key space", "key 2");
        Assert.Equal(2, Application.loadedLevel);
        Play("key 2");
        Assert.Equal(2, Application.loadedLevel);
        // Back on level 1, raising place 4 and then pressing r loads the level again, so place 4
        // lies again.
        Play("key 1", "click 4", "key r");
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Block(4).standing);
        Play("key 1", "key 1");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void KeysActLikeAClickOnlyWhileTheirBlockLies()
    {
        // Key s acts on place 1 here, the RaiseMeUp, so all three stand.
        Play("key s");
        Assert.True(Block(0).standing);
        Assert.True(Block(1).standing);
        Assert.True(Block(2).standing);
        Play("click 0", "key s");
        Assert.False(Block(0).standing);
        Assert.True(Block(1).standing);
        // The win from the first key s loads level 1 two seconds later, and wait 2 gets past that.
        Play("wait 2", "key d");
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Block(1).standing);
        Assert.True(Block(2).standing);
        Assert.True(Block(3).standing);
        Play("key a");
        Assert.False(Block(1).standing);
        Assert.True(Block(0).standing);
        // Key d on the standing place 2 and key a on the standing place 0 both do nothing, so the
        // state is unchanged.
        Play("key d", "key a");
        Assert.False(Block(1).standing);
        Assert.True(Block(0).standing);
        Play("click 0", "click 1", "key a");
        Assert.True(Shows(1, "BrokenShield"));
        Assert.True(Block(0).standing);
    }

    [Fact]
    public void AReverseLeavesATimerGuyWithOneTurnLeftAlone()
    {
        // Click 3 raises the TimerGuy with 3 turns and the two clicks on place 4 use two, so key
        // d's reverse from place 2 meets it with 1 turn and leaves it.
        Play("key 2", "click 3", "click 4", "click 4", "key d");
        Assert.True(Block(1).standing);
        Assert.True(Block(3).standing);
        Assert.Equal(1, Turns(3));
    }
}
