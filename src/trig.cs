/*
 * On any collision, loads scene 3 once money reaches 230, first raising the unlocked level count
 * when this scene's build index equals it; pressing P in that frame also loads scene 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class trig : MonoBehaviour
{
    public string player;
    public bool s = false;

    private void OnCollisionEnter2D(Collision2D col)
    {
        s = true;
        if (money_player.money >= 230) //comparson
        {
            if (SceneManager.GetActiveScene().buildIndex == level.Levels)
            {
                level.Levels++;
                Debug.Log("SAVE");
            }
            Debug.Log("YPA!!!");
            SceneManager.LoadScene(3);
        }
        if (Input.GetKeyDown(KeyCode.P))
        {
            Debug.Log("NO....");
            SceneManager.LoadScene(3);
        }
    }
}
