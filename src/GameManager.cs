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

    /// <summary>
    /// Adds the amount to the money, a negative amount spends it, and saves the result.
    /// </summary>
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
