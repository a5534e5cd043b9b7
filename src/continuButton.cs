/*
 * Loads the scene index saved under SaveScene, and does nothing when the key is missing or holds
 * 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class continuButton : MonoBehaviour
{
    int SceneToContinue;

    public void Continuegame()
    {
        SceneToContinue = PlayerPrefs.GetInt("SaveScene");

        if (SceneToContinue != 0)
        {
            SceneManager.LoadScene(SceneToContinue);
        }
    }
}
