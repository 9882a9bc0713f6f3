/*
 * Counts lever reports from Puzzle_1 and hides the door once the count reaches switchCount.
 */
using UnityEngine;

public class Puzzle_1_Door : MonoBehaviour
{
    public int switchCount;
    private int switchsOn;

    void Start()
    {
        
    }

        void Update()
    {
        // This is an equality test, so with switchCount 0 the door hides on its first frame.
        if (switchsOn == switchCount)
        {
            Debug.Log("Dammit, Open!");
            gameObject.SetActive(false); //hides the door

        }
}

    public void switchTurnOn()
    {
        switchsOn++;
    }


}
