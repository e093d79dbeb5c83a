/*
 * Runs the game-mode selection screen. Open copies screen offsets from the menu manager, replays
 * the intro tweens for the title, back button, coins and three mode tiles, and hides the locks on
 * modes already unlocked. One second later it checks each race type's unlocked-level count in
 * PlayerPrefs. That check can unlock Time Trial or Elimination, saving the flag and showing the
 * unlock popup.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class GameModeSelectionHandler : MonoBehaviour
{

    public static GameModeSelectionHandler Instance;
    public GameObject Title,BackBtn,CoinsObj;


    public GameObject GameMode1, GameMode2, GameMode3;
    public GameObject TimeTrialLockObj, EliminationLockObj;
    public GameModeUnlockPop GameModeUnlockPopRef;
    public GameObject EliminationModeUnlockTxt, TimeTrialModeUnlockTxt;

    float canvasScale;
    /// <summary>
    /// These defaults apply only until Open copies the menu manager's offsets. With them, the back
    /// button starts at local (-594, 460) and slides to y 310.
    /// </summary>
    float OffsetX = 640;
    float OffsetY = 360;


    

    private void Awake()
    {
        // The popup's static reference is set here, before any Open runs, because Open calls Close
        // on it.
        GameModeUnlockPop.Instance = GameModeUnlockPopRef;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    
    public void Open()
    {
        OffsetX = RGSK.MenuManager.Instance.OffsetX;
        OffsetY = RGSK.MenuManager.Instance.OffsetY;

        Debug.Log("GameModeSelection Open");

        GameModeUnlockPop.Instance.Close();
        
        this.gameObject.SetActive(true);

        // Stopping first keeps a reopened screen from stacking tweens. ScaleFrom animates from
        // zero back to the current scale, so the scale is reset to one before it.
        iTween.Stop(Title);
        Title.transform.localScale = Vector3.one;
        iTween.ScaleFrom(Title, iTween.Hash("x", 0, "y", 0, "time", 0.5f,"delay",0.1f, "islocal", true, "easetype", iTween.EaseType.spring));

        iTween.Stop(BackBtn);
        BackBtn.transform.localPosition = new Vector3(46-OffsetX, 100+OffsetY, 0);
        BackBtn.transform.localPosition = new Vector3(BackBtn.transform.localPosition.x, 100 + OffsetY, 0);
        iTween.MoveTo(BackBtn, iTween.Hash("y", -50 + OffsetY, "time", 0.5f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));

        iTween.Stop(CoinsObj);
        CoinsObj.transform.localPosition = new Vector3(CoinsObj.transform.localPosition.x,100 + OffsetY, 0);
        iTween.MoveTo(CoinsObj, iTween.Hash("y", -20 + OffsetY, "time", 0.5f, "delay", 1.1f, "islocal", true, "easetype", iTween.EaseType.spring));


        // The tiles move to fixed local targets without a reset of their start position.
        iTween.MoveTo(GameMode1, iTween.Hash("x", -417, "time", 0.5f, "delay",0.4f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(GameMode2, iTween.Hash("x", 428, "time", 0.5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(GameMode3, iTween.Hash("y", 24, "time", 0.5f, "delay", 0.4f, "islocal", true, "easetype", iTween.EaseType.spring));



        // These keys must match the ones written in checkGameModeUnlock, spelling included.
        if (PlayerPrefs.GetInt("TimeTrialUnlocked", 0) == 1)// hide timetrial lock
        {
                TimeTrialLockObj.SetActive(false);
            TimeTrialModeUnlockTxt.SetActive(false);
            
        }
        if (PlayerPrefs.GetInt("ElimiationUnlocked", 0) == 1)
        {
            EliminationLockObj.SetActive(false);
            EliminationModeUnlockTxt.SetActive(false);
        }
        // The one-second delay lets the unlock popup appear while the intro tweens are still
        // playing.
        Invoke("checkAllModeUnlockDelay",1f);

    }

    void checkAllModeUnlockDelay()
    {
        checkGameModeUnlock("LevelsUnlcoked_Circuit");
        checkGameModeUnlock("LevelsUnlcoked_LapKnockOut");
        checkGameModeUnlock("LevelsUnlcoked_CheckPoints");
    }

    void checkGameModeUnlock(string modeType)
    {
        // If no progress is stored, the count defaults to one level.
        int unlockedLevelsCount = PlayerPrefs.GetInt(modeType, 1);
        Debug.Log("---- modeType=" + modeType + "::unlockedLevelsCount="+ unlockedLevelsCount);
        // Once any race type sets this flag, later calls skip the block. For example, a Circuit
        // count of 3 unlocks Time Trial, and the popup opens with the Checkpoints race type.
        if (PlayerPrefs.GetInt("TimeTrialUnlocked", 0) == 0)// not unlocked
        {
            if (unlockedLevelsCount>=3)
            {
                PlayerPrefs.SetInt("TimeTrialUnlocked", 1);
                TimeTrialModeUnlockTxt.SetActive(false);
                TimeTrialLockObj.SetActive(false);
                GameModeUnlockPop.Instance.Open(RGSK.RaceManager.RaceType.Checkpoints);
            }
           
        }
        // Elimination needs five unlocked levels in a single race type, and its popup opens with
        // the LapKnockout race type.
        if (PlayerPrefs.GetInt("ElimiationUnlocked", 0) == 0)
        {
            if (unlockedLevelsCount >= 5)
            {
                PlayerPrefs.SetInt("ElimiationUnlocked", 1);
                EliminationModeUnlockTxt.SetActive(false);
                EliminationLockObj.SetActive(false);
                GameModeUnlockPop.Instance.Open(RGSK.RaceManager.RaceType.LapKnockout);
            }
        }
    }

    public void Close()
    {
      
        // Closing only hides the screen; the next Open replays every tween.
        this.gameObject.SetActive(false);
    }


    public void LockedModeClick()
    {
        
    }

}
