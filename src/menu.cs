/*
 * Button handlers for the menus: loading scenes by build index, toggling sound with a video ad,
 * restarting the current level, and saving it before going to scene 3.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Monetization;

public class menu : MonoBehaviour
{
    bool isPaused;
    public GameObject RestartUI;
    private int currentSceneindex;
    private string id = "YOUR_GAME_ID";
    private string idv = "video";
    // Start is called before the first frame update

    void Start()
    {

        Monetization.Initialize(id, true);
    }

    public void Play()
    {
        SceneManager.LoadScene(0);

    }

    public void StartGame()
    {
        SceneManager.LoadScene(1);
    }

    public void level2()
    {
        SceneManager.LoadScene(2);
    }

    public void levelsMenu()
    {
        SceneManager.LoadScene(3);
    }

    public void level3()
    {
        SceneManager.LoadScene(4);
    }

    public void Mute()
    {
        // Each press flips the global audio pause and also shows a video ad when one is ready.
        AudioListener.pause = !AudioListener.pause;

        if (Monetization.IsReady(idv))
        {
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(idv) as ShowAdPlacementContent;
            if (ad != null)
            {
                ad.Show();
            }
        }

    }
    public void info()
    {
        SceneManager.LoadScene(5);
    }

    private void ReloadLevel()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
    public void Restart()
    {

        ReloadLevel();
        // Time.timeScale is global and survives the reload, so it must go back to 1 or the
        // reloaded level stays frozen by the restart panel.
        Time.timeScale = 1f;
        isPaused = false;
    }

    public void LoadMainMenu()
    {
        // The saved index is what continuButton reads back to return here.
        currentSceneindex = SceneManager.GetActiveScene().buildIndex;
        PlayerPrefs.SetInt("SaveScene", currentSceneindex);
        SceneManager.LoadScene(3);
        // The pause freeze would otherwise carry into scene 3.
        Time.timeScale = 1f;
    }
}
