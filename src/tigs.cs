/*
 * Hides WIN at start; a collision with at least 1000 money loads scene 3 after raising the
 * unlocked level count when this scene's build index equals it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tigs : MonoBehaviour
{
    public string player;
    public bool d = false;
    public GameObject WIN;
    void Start()
    {
        WIN.SetActive(false);
    }
    private void OnCollisionEnter2D(Collision2D col)
    {
        d = true;
        if (money_player.money >= 1000) //comparson
        {
            // In scene 2 with Levels 2, Levels becomes 3 and the third level button opens;
            // replaying an earlier scene leaves Levels as it is.
            if (SceneManager.GetActiveScene().buildIndex == level.Levels)
            {
                level.Levels++; //save last lvl
                Debug.Log("SAVE");
            }
            Debug.Log("YPA!!!");
            SceneManager.LoadScene(3);
            WIN.SetActive(true);
            if (Input.GetKeyDown(KeyCode.P))
            {
                Debug.Log("NO....");
                SceneManager.LoadScene(3);
            }
            //Game Complete
        }
    }
}
