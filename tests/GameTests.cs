/*
 * Builds a fresh Example in each test, drives it through Play with typed lines, and checks
 * positions, active flags and what the monster looks at. Each Example clears the shared
 * PlayerLoop, and xUnit runs the tests of one class one after another, so no test sees another's
 * objects.
 */
using UnityEngine;
using Xunit;

// One class, so the tests take turns on the stand-in's shared loop.
public class GameTests
{
    [Fact]
    public void EachPlayerMovesWithItsOwnAxesInsideTheBoundary()
    {
        Example game = new Example();
        // 300 frames of 0.02 seconds give 6 seconds of input; the asserts expect player 1 held at
        // xMin -10 and player 2 at zMax 10, within 0.1.
        game.Play("300 Horizontal_1=-1 Vertical_2=1");
        Vector3 player1 = game.player1.transform.position, player2 = game.player2.transform.position;
        Assert.InRange(player1.x, -10.1f, -9.9f);
        Assert.Equal(0, player1.z);
        Assert.Equal(5, player2.x);
        Assert.InRange(player2.z, 9.9f, 10.1f);
    }

    [Fact]
    public void CancelQuits()
    {
        Example game = new Example();
        game.Play("5 Cancel");
        Assert.True(Application.isQuitting);
    }

    [Fact]
    public void MonsterWaitsThenChasesTheNearerPlayer()
    {
        Example game = new Example();
        Transform monster = game.monster.transform;
        // 50 frames make one second, and the monster is expected to be still at its start.
        game.Play("50");
        Assert.Equal(new Vector3(0, 0, 8), monster.position);
        game.player1.transform.position = new Vector3(0, 0, 4);
        game.player2.transform.position = new Vector3(3, 0, 8);
        game.Play("1");
        Assert.Same(game.player2.transform, monster.lookingAt);
        // Player 2 is 3 away and player 1 is 4, so the monster faces player 2 and steps speed 2 ×
        // 0.02 = 0.04 along x.
        Assert.Equal(new Vector3(0.04f, 0, 8), monster.position);
        // Player 1 is now 2 away, nearer than player 2 at 2.96.
        game.player1.transform.position = monster.position + new Vector3(0, 0, -2);
        game.Play("1");
        Assert.Same(game.player1.transform, monster.lookingAt);
    }

    [Fact]
    public void CaughtPlayerStopsAndIsGoneAfterDespawnWait()
    {
        Example game = new Example();
        game.player1.transform.position = new Vector3(0, 0, 5);
        game.player2.transform.position = new Vector3(3, 0, 6);
        game.Play("55");
        game.Play("25 Horizontal_1=1");
        Assert.Equal(new Vector3(0, 0, 5), game.player1.transform.position);
        Assert.True(game.player1.activeSelf);
        game.Play("30");
        Assert.False(game.player1.activeSelf);
        Assert.Same(game.player2.transform, game.monster.transform.lookingAt);
    }

    [Fact]
    public void PlayersTurnBothLeversAndTheDoorOpens()
    {
        Example game = new Example();
        Puzzle_1 lever1 = game.lever1.GetComponent<Puzzle_1>();
        // switchy now points at a separate object, so the asserts below read that object and not
        // the lever's own.
        lever1.switchy = new GameObject();
        game.Play("100 Vertical_1=-1");
        game.Play("100 Vertical_1=1");
        Assert.False(lever1.switchy.activeSelf);
        Assert.True(lever1.switchy_Alt.activeSelf);
        Assert.True(game.door.activeSelf);
        game.Play("100 Vertical_2=-1");
        Assert.False(game.door.activeSelf);
    }

    [Fact]
    public void UntaggedPlayerAndMonsterDoNothing()
    {
        Example game = new Example();
        game.player1.tag = "Untagged";
        // At distance 0 the monster touches lever 2, which is expected to stay active.
        game.monster.transform.position = game.lever2.transform.position;
        game.Play("50 Horizontal_1=1");
        Assert.Equal(new Vector3(-5, 0, 0), game.player1.transform.position);
        Assert.True(game.lever2.activeSelf);
    }
}
