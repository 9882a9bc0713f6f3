/*
 * Drives one of two player bodies by physics, picking the input axes from the object's tag, and
 * keeps the body on the ground plane inside a rectangle. Touching the monster stops input and
 * starts a coroutine. After despawnWait seconds, that coroutine hides the player object and tells
 * the monster's AI which player died. Cancel quits the application.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Rectangle on the XZ plane that the player's position is clamped to.
/// </summary>
[System.Serializable]
public class Boundary 
{public float xMin, xMax, zMin, zMax;
}
public class Player_Movement : MonoBehaviour
{
    public float speed;
    public float rampUp;
    public float turn;
    public float despawnWait;

    public GameObject player;
    public GameObject Marine_Horror;
    public Boundary boundary;

    private Rigidbody rb;
    private Marine_Horror_AI monsterAI;

    private bool alive = true;

    void Start() 
    {
        rb = GetComponent<Rigidbody>();
        // Marine_Horror must carry a Marine_Horror_AI component, because Dead calls into it.
        monsterAI = Marine_Horror.GetComponent<Marine_Horror_AI>(); //gets AI component
    }

    void FixedUpdate() 
    { 
        // Objects tagged neither Player_1 nor Player_2 get no movement.
        if (gameObject.tag == "Player_1" && alive)
        {
            float moveHorizontal = Input.GetAxis("Horizontal_1");
            float moveVertical = Input.GetAxis("Vertical_1");
            Vector3 movement = new Vector3(moveHorizontal, 0.0f, moveVertical);
            rb.AddForce(movement * speed);

            // Clamping sets y to 0 and holds x and z inside boundary, whatever the force pushed
            // toward.
            rb.position = new Vector3(Mathf.Clamp(rb.position.x, boundary.xMin, boundary.xMax), 
                0.0f, 
                Mathf.Clamp(rb.position.z, boundary.zMin, boundary.zMax));
        }
        else if(gameObject.tag == "Player_2" && alive)
        {
            float moveHorizontal = Input.GetAxis("Horizontal_2");
            float moveVertical = Input.GetAxis("Vertical_2");
            Vector3 movement = new Vector3(moveHorizontal, 0.0f, moveVertical);
            rb.AddForce(movement * speed);

            rb.position = new Vector3(Mathf.Clamp(rb.position.x, boundary.xMin, boundary.xMax),
                0.0f,
                Mathf.Clamp(rb.position.z, boundary.zMin, boundary.zMax));
        }

        // This is checked every fixed step, even after death.
        if (Input.GetButtonDown("Cancel")) 
        {
            Application.Quit();
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Marine_Horror")) 
        {
            // Clearing alive stops input at once, but the object stays visible until the coroutine
            // ends.
            alive = false;
            StartCoroutine(Dead());
        }
    }

    IEnumerator Dead()
    {

        yield return new WaitForSeconds(despawnWait);

        // Hides the object held in player, which can differ from this one.
        player.SetActive(false);

        if (gameObject.tag == "Player_1") 
        {
            Debug.Log("eating player 1");
            monsterAI.Player_1_Dead();
           
        }
        if (gameObject.tag == "Player_2") 
        {
            Debug.Log("eating player 2");
            monsterAI.Player_2_Dead();
       
        }
    }
}
