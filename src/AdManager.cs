/*
 * Holds a static handle to the last awoken instance, shows a message on the toast text for two
 * seconds, and plays a rewarded video whose callback gets true only when it was watched to the
 * end.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
    public static AdManager instance;
    public static int LevelsUnlocked, UpgradeUnlocked;
    public Text ToastTxt;

    void Awake()
    {
        instance = this;
    }

    public void ShowToast(string msg)
    {
        ToastTxt.text = msg;
        ToastTxt.gameObject.SetActive(true);
        // Each call queues its own hide, so a second toast within two seconds still disappears at
        // the first call's time.
        Invoke("HideToast", 2f);
    }

    void HideToast()
    {
        ToastTxt.gameObject.SetActive(false);
    }

    public void ShowRewardVideoWithCallback(Action<bool> callback)
    {
        Advertisement.Show("rewardedVideo", new ShowOptions
        {
            resultCallback = delegate (ShowResult result)
            {
                callback(result == ShowResult.Finished);
            }
        });
    }
}
