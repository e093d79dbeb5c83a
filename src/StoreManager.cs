/*
 * Stores the coin balance as a PlayerPrefs int, zero when unset; AddCoins adds to it.
 */
using UnityEngine;

public class StoreManager
{
    public static int GetCoins()
    {
        return PlayerPrefs.GetInt("Coins", 0);
    }

    public static void AddCoins(int coins)
    {
        PlayerPrefs.SetInt("Coins", GetCoins() + coins);
    }
}
