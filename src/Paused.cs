/*
 * Toggles the pause menu: pauseGame switches between frozen time with the menu shown and normal
 * time with it hidden, while resume always unfreezes.
 */
using UnityEngine;

public class Paused : MonoBehaviour
{
    bool isPaused;
    public GameObject pauseMenuUI;

    public void pauseGame()
    {
        if (isPaused)
        {
            pauseMenuUI.SetActive(false);
            Time.timeScale = 1f;
            isPaused = false;
        }
        else
        {
            Time.timeScale = 0f;
            isPaused = true;
            pauseMenuUI.SetActive(true);
        }
    }

    public void resume()
    {
        pauseMenuUI.SetActive(false);
        Time.timeScale = 1f;
        isPaused = false;
    }
}
