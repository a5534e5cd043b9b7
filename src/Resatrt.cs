/*
 * When anything enters this trigger, freezes time and shows the restart panel, sets lose for
 * kill-tagged objects, and shows a video ad on every eighth entry if one is ready.
 */
using UnityEngine;
using UnityEngine.Monetization;

public class Resatrt : MonoBehaviour
{
    bool isPaused;
    public GameObject RestartUI;
    public static bool lose = false;
    static int advCount = 0;
    private string id = "YOUR_GAME_ID";
    private string idv = "video";

    // Start is called before the first frame update
    void Start()
    {
        Monetization.Initialize(id, true);
    }
    void Awake()
    {
        lose = false;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "kill")
        {
            lose = true;
        }

        // advCount is static, so it keeps counting across scene reloads; it rises even when no ad
        // is ready, so entry 8 without an ad waits for entry 16.
        advCount++;
        if (Monetization.IsReady(idv))
        {
            if (advCount % 8 == 0)
            {
                ShowAdPlacementContent ad = Monetization.GetPlacementContent(idv) as ShowAdPlacementContent;
                if (ad != null)
                {
                    ad.Show();
                }
            }
        }

        isPaused = true;
        Time.timeScale = 0f;
        RestartUI.SetActive(true);
    }
}
