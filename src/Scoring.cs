/*
 * Tracks collected gems and remaining lives, shows both in UI text found by object name, and stops
 * play with a win or game-over panel. The gem count taken at start is the win target, and
 * PlayerController lowers lives_number directly.
 */
using UnityEngine;
using UnityEngine.UI;

public class Scoring : MonoBehaviour
{
    public Text score;
    public int score_number;

    public Text lives;

    public int lives_number;

    public GameObject winPanel;

    public GameObject GameOverPanel;

    private PlayerController playerController;

    private Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        score = GameObject.Find("ScoreNumber").GetComponent<Text>();

        lives = GameObject.Find("LivesNumber").GetComponent<Text>();

        playerController = gameObject.GetComponent<PlayerController>();

        animator = gameObject.GetComponent<Animator>();

        GameObject[] gems = GameObject.FindGameObjectsWithTag("gem");

        // If there are no gem-tagged objects the target is zero, so Update shows the win panel on
        // the first frame.
        numberOfGems = gems.Length;

        score.text = "0";
        score_number = 0;

        lives.text = "3";
        lives_number = 3;
    }

    void OnCollisionEnter(Collision target)
    {

        if(target.gameObject.tag.Equals("gem"))
        {
            score_number = score_number + 1;
            score.text = score_number.ToString();
        }
        
    }

    int numberOfGems;

    void Update() {
        // This runs every frame, so once the score matches the gem count, movement is disabled and
        // the panel is activated again on each frame.
        if(score_number == numberOfGems)
        {
            playerController.CanMove = false;

            winPanel.SetActive(true);

            animator.SetBool("move", false);
        }

        // Lives start at 3 and drop by one per hit, so the third hit brings them to exactly zero.
        if(lives_number == 0)
        {
            playerController.CanMove = false;

            GameOverPanel.SetActive(true);

            animator.SetBool("move", false);
        }
    }
}
