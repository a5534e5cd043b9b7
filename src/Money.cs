/*
 * On any collision, adds Cena to the shared money total, shows the new total on the Player-tagged
 * object's text, and destroys itself.
 */
using UnityEngine;


public class money : MonoBehaviour
{
    public int Cena;
    public bool b = false;
    void OnCollisionEnter2D(Collision2D col)
    {
        b = true;
        money_player.money += Cena;
        GameObject.FindGameObjectWithTag("Player").GetComponent<money_player>().TextMoney.text = money_player.money.ToString();
        Destroy(gameObject);
    }
}
