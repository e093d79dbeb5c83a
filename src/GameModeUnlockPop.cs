using UnityEngine;
using UnityEngine.UI;

public class GameModeUnlockPop : MonoBehaviour
{
    // Set by GameModeSelectionHandler.Awake from its GameModeUnlockPopRef.
    public static GameModeUnlockPop Instance;
    public Text ModeNameTxt;

    public void Open(RGSK.RaceManager.RaceType raceType)
    {
        // Checkpoints is the Time Trial mode, LapKnockout is Elimination.
        ModeNameTxt.text = raceType == RGSK.RaceManager.RaceType.Checkpoints ? "Time Trial" : "Elimination";
        gameObject.SetActive(true);
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
