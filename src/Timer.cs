/*
 * Drains an Image fill bar from full to empty over maxTime seconds and reloads the current scene
 * when time runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    public float maxTime = 5.0f;
    private Image timerBar;
    private float timeLeft;

    void Start()
    {
        timerBar = GetComponent<Image>();
        timeLeft = maxTime;
    }

    void Update()
    {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            // With maxTime 5 and 2 seconds left the fill is 0.4.
            timerBar.fillAmount = timeLeft / maxTime;
        }
        else
        {
            ReloadLevel();
        }
    }
    private void ReloadLevel()
    {
        Application.LoadLevel(Application.loadedLevel);
    }
}
