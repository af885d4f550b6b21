/*
 * Holds money on a static instance set in Awake, loads it from PlayerPrefs there, saves it on each
 * change, and saves blades' purchased flags by index.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public int money;
    public Transform _Arena;

    void Awake()
    {
        instance = this;
        money = PlayerPrefs.GetInt("Money");
    }

    // A negative amount spends money.
    public void ChangeMoney(int amount)
    {
        money += amount;
        PlayerPrefs.SetInt("Money", money);
    }

    public void SaveBladevalues(Blade b, int index)
    {
        PlayerPrefs.SetInt("Blade" + index, b.purchased);
    }
}
