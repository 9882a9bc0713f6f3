/*
 * A lever trigger: the first player to enter it reports one switch to the linked door and swaps
 * the lever's look from switchy to switchy_Alt.
 */
using UnityEngine;

public class Puzzle_1 : MonoBehaviour
{
    public GameObject door;
    public GameObject switchy;
    public GameObject switchy_Alt;
    private int leverturned;
    Puzzle_1_Door puzzleDoor;

    void Start()
    {
        puzzleDoor =door.GetComponent<Puzzle_1_Door>();
    }


    void OnTriggerEnter(Collider other)
    {
        // Each lever counts once.
        if (leverturned == 0 && (other.gameObject.CompareTag("Player_1") || other.gameObject.CompareTag("Player_2")))
        {
            // leverturned becomes 1, so later entries fail the zero check and this lever never
            // counts twice.
            leverturned++;
            puzzleDoor.switchTurnOn();
            Debug.Log("++");
            switchy.SetActive(false);
            switchy_Alt.SetActive(true);
        }
    }

    void Update()
    {

    }
}
