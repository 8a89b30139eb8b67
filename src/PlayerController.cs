/*
 * Turns and moves the player from input while CanMove is set, adds jump force, and drives the
 * "move" animation flag. Collisions are handled by object name or tag. Touching "plane" restores
 * the saved speeds. Touching an enemy or "felloff" removes a life through the Scoring component on
 * the same object and starts a timed respawn at the start position.
 */
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField]
    public int rotSpeed = 12;
    [SerializeField]
    public int moveSpeed = 6;
    [SerializeField]
    public int jumpSpeed = 6;

    [SerializeField]
    public bool CanMove = false;

    private Rigidbody rb;
    /// <summary>
    /// These are saved in Start so that landing can restore the speeds after leaving "plane" has
    /// set jumpSpeed to zero.
    /// </summary>
    private int originalJumpSpeed;
    /// <summary>
    /// Set on a jump press and cleared on landing, so the Border branch acts only while the player
    /// is airborne after a jump.
    /// </summary>
    private bool jumped;

    private int originalmoveSpeed;

    private Vector3 playerFirstPosition;

    private Animator animator;

    public Scoring scoring;

    // Start is called before the first frame update
    void Start()
    {
        rb = gameObject.GetComponent<Rigidbody>();
        originalJumpSpeed = jumpSpeed;
        originalmoveSpeed = moveSpeed;
        animator = gameObject.GetComponent<Animator>();
        scoring = gameObject.GetComponent<Scoring>();
        // The spawn point is captured once here, and every respawn returns to it.
        playerFirstPosition = this.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if(CanMove == true)
        {
            Vector3 moveV = new Vector3(0, 0, Input.GetAxis("Vertical"));
            Vector3 turnV = new Vector3(0, Input.GetAxis("Horizontal"), 0) ;
            
            // The Horizontal axis turns the player about Y and the Vertical axis moves it along
            // local Z; deltaTime makes the speeds per second, so full input with rotSpeed 12 turns
            // 12 degrees per second.
            this.transform.Rotate(turnV * rotSpeed * Time.deltaTime);
            this.transform.Translate(moveV * moveSpeed * Time.deltaTime);

            if(Input.GetButtonDown("Jump"))
            {
                // Leaving "plane" sets jumpSpeed to zero, so a second press in mid-air adds no
                // force until the player lands again.
                rb.AddForce(Vector3.up * jumpSpeed);
                jumped = true;
            }

            if(Input.GetAxis("Horizontal") != 0 || Input.GetAxis("Vertical") != 0)
            {
                // While the Jump axis is nonzero, the move animation stays off even when there is
                // movement input.
                if(Input.GetAxis("Jump") == 0)
                {
                    animator.SetBool("move", true);
                }
                else
                {
                    animator.SetBool("move", false);
                }
            }
            else
            {
                animator.SetBool("move", false);
            }
        }

    }

    void OnCollisionExit(Collision target)
    {
        if(target.gameObject.name.Equals("plane")){
            Debug.Log("On Air");
            jumpSpeed = 0;
        }
    }

    void OnCollisionEnter(Collision target)
        {
        // Bagian ini merupakan grounding
            if(target.gameObject.name.Equals("plane"))
            {
            Debug.Log("On Ground");

            jumpSpeed = originalJumpSpeed;
            moveSpeed = originalmoveSpeed;
            jumped = false;
            }

        // Bagian ini merupakan ketika kita kelaur map/terjatuh
        // Ketika kita menabrak collider dengan nama Border, maka player akann dijatuhkan
            if (target.gameObject.name.Equals("Border") && jumped)
            {
                // Hitting Border after a jump stops input and pushes the player down; any other
                // collision, including "plane", turns CanMove back on.
                CanMove = false;
                rb.AddForce(Vector3.down * jumpSpeed);
            }
            else
            {
                CanMove = true;
            }

        // Ini merupaakan bagian interaksi
        // Menghilangkan collider dengan tag enemyLine
        if (target.gameObject.tag.Equals("enemyLine"))
        {
            // Menghilangkan collider player dengan enemyLine
            // Agar mempuanyai efek bagi player
            Physics.IgnoreCollision(target.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
        }

        if(target.gameObject.tag.Equals("enemy"))
        {
            animator.SetTrigger("hurt");
            StartCoroutine(respawn());
            // The coroutine runs alongside this handler, so the life is taken at once, before the
            // respawn delay ends.
            scoring.lives_number = scoring.lives_number - 1;
            scoring.lives.text = scoring.lives_number.ToString();
        }

        if(target.gameObject.name.Equals("felloff"))
        {
            StartCoroutine(respawn());
            scoring.lives_number = scoring.lives_number - 1;
            scoring.lives.text = scoring.lives_number.ToString();
        }

    }

    /// <summary>
    /// Gravity and the collider are switched off for about 1.08 seconds so that no further
    /// collisions register. Then both are restored, the player is placed at the start position and
    /// movement is enabled.
    /// </summary>
    IEnumerator respawn ()
    {
            CanMove = false;
            rb.useGravity = false;
            gameObject.GetComponent<Collider>().enabled = false;

            yield return new WaitForSeconds(1.08333f);

            rb.useGravity = true;
            gameObject.GetComponent<Collider>().enabled = true;

            this.transform.position = playerFirstPosition; 
            CanMove = true;
    }

}
