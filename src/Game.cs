/*
 * Holds the game's global state as static fields (run state, best score, coin total and power-up
 * counts) and keeps best score, boost and magnet counts in PlayerPrefs. LoadGameSettings reads
 * each key, falling back to the field's current value when the key is absent.
 */
using UnityEngine;

public class Game : MonoBehaviour
{
    public enum GameState
    {
        None,
        Start,
        Playing,
        Pause,
        GameOver,
    };


    public static GameState gameState = GameState.None;

    public static int bestScore;
    public static int totalCoin;

    public static int boostPowerCount;
    public static int MegnetPowerCount;
    public static int JetpackPowerCount;

    public static void Reset()
    {
        // This wipes every PlayerPrefs key, not only these three. The three are then written back,
        // so boost and magnet counts keep their in-memory values.
        PlayerPrefs.DeleteAll();
        bestScore = 0;
        SaveGameSettings();
    }

    internal static void LoadGameSettings()
    {
        bestScore = PlayerPrefs.GetInt("Best Score", Game.bestScore);
        boostPowerCount = PlayerPrefs.GetInt("Boost Power", Game.boostPowerCount);
        MegnetPowerCount = PlayerPrefs.GetInt("Megnet Power", Game.MegnetPowerCount);
    }

    internal static void SaveGameSettings()
    {
        PlayerPrefs.SetInt("Best Score", Game.bestScore);
        PlayerPrefs.SetInt("Boost Power", Game.boostPowerCount);
        PlayerPrefs.SetInt("Megnet Power", Game.MegnetPowerCount);
    }
}
