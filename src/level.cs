/*
 * Unlocks level buttons: the first Levels children of this object get the open sprite and become
 * clickable, the rest get the closed sprite and are disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class level : MonoBehaviour
{
    public static int Levels = 1;
    [SerializeField] Sprite open;
    [SerializeField] Sprite closed;

    // Start is called before the first frame update
    void Start()
    {
        for (int a = 0; a < transform.childCount; a++)
        {
            // With Levels 2, children 0 and 1 are open and child 2 onward is closed.
            if (a < Levels)
            {
                transform.GetChild(a).GetComponent<Image>().sprite = open;
                transform.GetChild(a).GetComponent<Button>().interactable = true;
            }
            else
            {
                transform.GetChild(a).GetComponent<Image>().sprite = closed;
                transform.GetChild(a).GetComponent<Button>().interactable = false;
            }
        }
    }
}
