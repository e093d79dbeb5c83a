/*
 * Marks every car and all levels of three race modes as unlocked in PlayerPrefs and notifies the
 * menu manager, then after one second hides its own object and shows a toast. On enable, the
 * object hides itself when both AdManager unlock flags equal 1.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class FakeUnlockGame : MonoBehaviour
{

    void OnEnable()
    {
        if (AdManager.LevelsUnlocked == 1 && AdManager.UpgradeUnlocked == 1) // Free Levels Available
        {
            gameObject.SetActive(false);
            return;
        }

    }

    public void UnlockAllLevelsAndCars()
    {
        for (int i = 0; i < RGSK.MenuManager.TotalCars; i++)
        {
            // Car keys are 1-based: with TotalCars = 3 they end in _1, _2 and _3.
            PlayerPrefs.SetInt("CarsUnlcoked_" + (i + 1), 1);
        }
        // Each mode stores the total level count rather than a 1 flag.
        PlayerPrefs.SetInt("LevelsUnlcoked_Circuit", RGSK.MenuManager.TotalLvls);
        PlayerPrefs.SetInt("LevelsUnlcoked_LapKnockOut", RGSK.MenuManager.TotalLvls);
        PlayerPrefs.SetInt("LevelsUnlcoked_CheckPoints", RGSK.MenuManager.TotalLvls);
        Invoke("ShowToastThatUnlocked", 1f);

        if (RGSK.MenuManager.Instance != null)
        {
            RGSK.MenuManager.Instance.InAppSuccessCallBack();
        }
    }

    public void ShowToastThatUnlocked()
    {
        gameObject.SetActive(false);
        AdManager.instance.ShowToast("All Levels and Autos are Unlocked");
    }
}
