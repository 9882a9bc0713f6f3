// Does Unity's part: builds the scene in code and runs it frame by frame from typed input.
using System;
using System.Linq;
using UnityEngine;

public class Example
{
    public GameObject monster, player1, player2, door, lever1, lever2;

    public Example()
    {
        // GameObject's constructor adds every object to PlayerLoop's shared static list, so the
        // loop is cleared first; otherwise a second Example, as each test makes, would also run
        // the objects of earlier scenes.
        PlayerLoop.Reset();
        monster = new GameObject("Marine_Horror");
        monster.transform.position = new Vector3(0, 0, 8);
        monster.AddComponent<Collider>();
        Marine_Horror_AI ai = monster.AddComponent<Marine_Horror_AI>();
        ai.speed = 2;
        ai.attackDistance = 5;
        // The monster must exist before Player runs, because each player's movement is given a
        // reference to it.
        player1 = Player("Player_1", -5);
        player2 = Player("Player_2", 5);
        ai.targetPlayer1 = player1.transform;
        ai.targetPlayer2 = player2.transform;
        // The door is built before the levers because Lever copies the door field into each
        // Puzzle_1; built later, the levers would hold null.
        door = new GameObject();
        door.AddComponent<Puzzle_1_Door>().switchCount = 2;
        lever1 = Lever(-5);
        lever2 = Lever(5);
    }

    GameObject Player(string tag, float x)
    {
        // The string given becomes the object's tag, for example "Player_1".
        GameObject player = new GameObject(tag);
        player.transform.position = new Vector3(x, 0, 0);
        player.AddComponent<Rigidbody>().drag = 5;
        player.AddComponent<Collider>();
        Player_Movement movement = player.AddComponent<Player_Movement>();
        movement.speed = 20;
        movement.despawnWait = 1;
        movement.player = player;
        movement.Marine_Horror = monster;
        movement.boundary = new Boundary { xMin = -10, xMax = 10, zMin = -10, zMax = 10 };
        return player;
    }

    GameObject Lever(float x)
    {
        GameObject lever = new GameObject();
        lever.transform.position = new Vector3(x, 0, -5);
        lever.AddComponent<Collider>();
        Puzzle_1 puzzle = lever.AddComponent<Puzzle_1>();
        puzzle.door = door;
        puzzle.switchy = lever;
        // Each lever gets its own alternate object, hidden from the start.
        puzzle.switchy_Alt = new GameObject();
        puzzle.switchy_Alt.SetActive(false);
        return lever;
    }

    // A line: frames, the axes held for them (Horizontal_1=1), a button pressed on the first.
    public void Play(string line)
    {
        // For example, "5 Cancel" gives 5 frames, no axes and the button Cancel; a first word that
        // is not a number gives 0 frames, yet the axes and button are still set.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int.TryParse(words.FirstOrDefault(), out int frames);
        // A repeated axis name makes ToDictionary throw, and float.Parse throws on a value that is
        // not a number.
        Input.axes = words.Skip(1).Where(w => w.Contains('=')).ToDictionary(w => w.Split('=')[0], w => float.Parse(w.Split('=')[1]));
        Input.buttonDown = words.Skip(1).FirstOrDefault(w => !w.Contains('='));
        for (int i = 0; i < frames && !Application.isQuitting; i++)
        {
            PlayerLoop.Frame();
            // Cleared after each frame, so the button reads as pressed only in the first frame of
            // the line.
            Input.buttonDown = null;
        }
    }

    static void Main()
    {
        Example game = new Example();
        string line;
        while (!Application.isQuitting && (line = Console.ReadLine()) != null)
        {
            game.Play(line);
            Console.WriteLine($"t={Time.time:0.00} player 1 {game.player1.transform.position} player 2 {game.player2.transform.position} " +
                $"monster {game.monster.transform.position} door {(game.door.activeSelf ? "closed" : "open")}");
        }
    }
}
