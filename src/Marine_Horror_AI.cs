/*
 * Chases one of two players. Each frame it measures the distance to every living player and locks
 * onto whichever is inside attackDistance and strictly nearer than the other. It then turns and
 * walks toward the locked player. Player_Movement's death coroutine calls the Player_N_Dead
 * methods to drop a player from the chase.
 */
using UnityEngine;
public class Marine_Horror_AI : MonoBehaviour
{
    
    public float player1Distance;
    public float player2Distance;
    public float warningDistance;
    public float attackDistance;

    public float speed;
    public float damping;

    public Transform targetPlayer1;

    public Transform targetPlayer2;


    private Rigidbody rb;

    /// <summary>
    /// Once set, an aggro flag stays set until the other player qualifies, so pursuit goes on even
    /// after the target leaves attackDistance.
    /// </summary>
    private bool player1Aggro; 
    private bool player2Aggro;
    private bool player1Alive = true;
    private bool player2Alive = true;

    void Start() 
    {
        rb = GetComponent<Rigidbody>();
    }
 

    void Update() // Pursues player
    {
        if (player1Alive){player1Distance = Vector3.Distance(targetPlayer1.position, transform.position);}
        if(player2Alive){player2Distance = Vector3.Distance(targetPlayer2.position, transform.position);}
        // The comparisons are strict, so equal distances change nothing. For example, with
        // attackDistance 10, player 1 at 4 and player 2 at 7 selects player 1; if player 2 later
        // closes to 3, the target switches.
        if(player1Distance < attackDistance && player1Distance < player2Distance)
        {player2Aggro = false; player1Aggro = true;}
        if (player2Distance < attackDistance && player2Distance < player1Distance)
        {player1Aggro = false; player2Aggro = true;}

        if (player1Aggro) 
        {
            transform.LookAt(targetPlayer1);
            transform.position = Vector3.MoveTowards(transform.position, targetPlayer1.position, speed * Time.deltaTime);
        }
        if(player2Aggro)
        {                                  
            transform.LookAt(targetPlayer2);
            transform.position = Vector3.MoveTowards(transform.position, targetPlayer2.position, speed * Time.deltaTime);
        }
    }

    public void Player_1_Dead()
    {
        Debug.Log("eat player 1");
        player1Alive = false;
        // 600 keeps a dead player from qualifying whenever attackDistance is under 600. The
        // distance is no longer recomputed, so it stays at 600.
        player1Distance = 600;
    }

    public void Player_2_Dead() //"deletes" player 2
    {
        Debug.Log("eat player 2");
        player2Alive = false;
        player2Distance = 600;
    }

}
