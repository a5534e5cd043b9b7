/*
 * Holds the static money total, reset to zero when this component starts, and the text showing it.
 */
using UnityEngine;
using UnityEngine.UI;


public class money_player : MonoBehaviour
{
    [SerializeField] public Text TextMoney;
    public static int money;

    void Start()
    {
        money = 0;
    }
}
