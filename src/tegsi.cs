/*
 * On any collision, loads scene 3 once money reaches 600, first raising the unlocked level count
 * when this scene's build index equals it; pressing P in that frame also loads scene 3.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tegsi : MonoBehaviour
{
    public string player;
    public bool x = false;
    private void OnCollisionEnter2D(Collision2D col)
    {
        x = true;
        if (money_player.money >= 600) //comparson
        {
            if (SceneManager.GetActiveScene().buildIndex == level.Levels)
            {
                level.Levels++;
                PlayerPrefs.Save();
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
