/*
 * Runs the car upgrade page. Open copies screen offsets from MenuManager and shows the page. It
 * then slides or scales each widget in on staggered iTween delays, and pulses the unlock-all
 * button unless every car is unlocked. NextBtnClick and PrevBtnClick page through AllCars by
 * sliding the old car out and the new one in, keyed on SelectedCarIndex. WatchVideoBtnClick adds
 * coins after a rewarded ad, and Close hides the page.
 */
using UnityEngine;
using RGSK;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class UpgradePageHandler : MonoBehaviour {

    public static UpgradePageHandler Instance;
    public GameObject Title, BackBtn, vehicleStatusObj, prevBtn, nextBtn, UnlockAll, CoinsObj, WatchVideoBtn;

    public GameObject[] AllCars;

    /// <summary>
    /// SelectedCarIndex is the car on show; the paging methods move it by one, and Open sets it to
    /// the last car when all are unlocked.
    /// </summary>
    public int SelectedCarIndex = 0, prevCarIndex=0;

    public Text coinsTxt;
    // Use this for initialization
    void Start () {

        Debug.Log("Selected car index::" + SelectedCarIndex);
        Debug.Log("Prevcar Index::" + prevCarIndex);

    }

    /// <summary>
    /// These are defaults until Open copies MenuManager's values, and every widget position below
    /// adds or subtracts them; with the defaults, BackBtn sits at x 46-640 = -594.
    /// </summary>
    float OffsetX = 640, OffsetY = 360;

    public void Open()
    {
        OffsetX = MenuManager.Instance.OffsetX;
        OffsetY = MenuManager.Instance.OffsetY;
        Debug.Log ("UpgradePage Open");
		gameObject.SetActive (true);
        coinsTxt.text = StoreManager.GetCoins() + "";
        
		//anim
		iTween.Stop (Title);
		// ScaleFrom jumps to the given scale and tweens back to the current one. Resetting to one
		// first keeps the end size right when a second Open stops a tween midway.
		Title.transform.localScale = Vector3.one;
		iTween.ScaleFrom (Title, iTween.Hash ("x", 0, "y", 0, "time", 0.5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.spring));


		iTween.Stop (BackBtn);
		// The button starts 150 units above its end point and drops to -50+OffsetY after 0.6s;
		// CoinsObj below drops 120 units the same way.
		BackBtn.transform.localPosition =   new Vector3(46-OffsetX,100+OffsetY,0);
		iTween.MoveTo (BackBtn, iTween.Hash ("x", 46-OffsetX,"y", -50+OffsetY,"time",0.5f,"delay",0.6f,"islocal",true,"easetype",iTween.EaseType.spring));


		iTween.Stop (CoinsObj);
		CoinsObj.transform.localPosition =   new Vector3(-60+OffsetX,100+OffsetY,0);
		iTween.MoveTo (CoinsObj, iTween.Hash ("x", -60+OffsetX,"y", -20+OffsetY,"time",0.5f,"delay",0.7f,"islocal",true,"easetype",iTween.EaseType.spring));



		iTween.Stop (vehicleStatusObj);
		vehicleStatusObj.transform.localPosition =   new Vector3(0-OffsetX, -200-OffsetY,0);
		// Only y is tweened, so the x set above stays and the panel rises 200 units from below.
		iTween.MoveTo (vehicleStatusObj, iTween.Hash ("y", 0-OffsetY,"time",0.5f,"delay",0.3f,"islocal",true,"easetype",iTween.EaseType.spring));

		iTween.Stop (prevBtn);
		prevBtn.transform.localScale = Vector3.one;
		iTween.ScaleFrom (prevBtn, iTween.Hash ("x", 0,"y", 0,"time",0.5f,"delay",0.5f,"islocal",true,"easetype",iTween.EaseType.spring));



		iTween.Stop (nextBtn);
		nextBtn.transform.localScale = Vector3.one;
		iTween.ScaleFrom (nextBtn, iTween.Hash ("x", 0,"y", 0,"time",0.5f,"delay",0.6f,"islocal",true,"easetype",iTween.EaseType.spring));

        if (IsUnlockedAllCars() == false)
        {

            iTween.Stop(UnlockAll);
            UnlockAll.transform.localScale = Vector3.one;

            iTween.ScaleFrom(UnlockAll, iTween.Hash("x", 0, "y", 0, "time", 0.5f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.spring));
            // The 1.1s wait lets the 0.5s delay and the 0.5s scale-in end before the endless
            // ping-pong pulse starts.
            Invoke("AnimUnlockAll", 1.1f);
        }
        else
        {
            UnlockAll.SetActive(false);
            // The last car, so PrevBtnClick can page back from it.
            SelectedCarIndex =  AllCars.Length - 1;
        }
        Debug.Log("------ SelectedCarIndex=" + SelectedCarIndex);
    }
	void AnimUnlockAll(){
		iTween.ScaleFrom(UnlockAll,iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f,"delay",0,"islocal",true,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
    bool IsUnlockedAllCars()
    {
        bool result = true;
        for (int i = 0; i < AllCars.Length; i++)
        {

            // Keys are 1-based, so car i is read from CarsUnlcoked_(i+1). A missing key counts as
            // locked, and an empty AllCars returns true.
            if (PlayerPrefs.GetInt("CarsUnlcoked_" + (i + 1), 0) == 0)
            {
                result = false;
                break;
            }

        }
        return result;
    }
    /// <summary>
    /// Steps SelectedCarIndex on by one, then slides the previous car down out of view and the new
    /// one up after 0.2s. Needs SelectedCarIndex below AllCars.Length - 1.
    /// </summary>
    public void NextBtnClick()
    {
            SelectedCarIndex++;
            Debug.Log("------ Next SelectedCarIndex=" + SelectedCarIndex);
            iTween.Stop(AllCars[SelectedCarIndex - 1]);
        // The old car goes off view to y -5.64. The new one starts 0.2s later and reaches y 0.2
        // over 0.3s, so the two overlap for 0.1s.
        iTween.MoveTo(AllCars[SelectedCarIndex - 1], iTween.Hash("x", 4.42f, "y", -5.64f, "time", 0.3f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));

            iTween.Stop(AllCars[SelectedCarIndex]);
        iTween.MoveTo(AllCars[SelectedCarIndex], iTween.Hash("x", 4.42f, "y", 0.2f, "time", 0.3f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));
        
    }
    /// <summary>
    /// Mirror of NextBtnClick: steps SelectedCarIndex back by one first; needs it of at least 1.
    /// </summary>
    public void PrevBtnClick()
    {
        SelectedCarIndex--;
        Debug.Log("------ Prev SelectedCarIndex=" + SelectedCarIndex);
        iTween.Stop(AllCars[SelectedCarIndex + 1]);
        iTween.MoveTo(AllCars[SelectedCarIndex + 1], iTween.Hash("x", 4.42f, "y", -5.64f, "time", 0.3f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear));

        iTween.Stop(AllCars[SelectedCarIndex]);
        iTween.MoveTo(AllCars[SelectedCarIndex], iTween.Hash("x", 4.42f, "y", 0.2f, "time", 0.3f, "delay", 0.2f, "islocal", true, "easetype", iTween.EaseType.linear));

    }
    public void WatchVideoBtnClick()
    {
        MenuPageHandler.Instance.ButtonSFX();
        if (AdManager.instance)
        {
            // Coins are added and the label refreshed only when the callback reports success; with
            // no AdManager.instance, only the button sound plays.
            AdManager.instance.ShowRewardVideoWithCallback(delegate (bool result)
			{
				if (result)
				{
					Debug.Log("-------------- Menu watch video successfull");
					StoreManager.AddCoins(200);
					coinsTxt.text = StoreManager.GetCoins() + "";
					AdManager.instance.ShowToast("Coins Added");
				}
			});

        }
    }
    public void Close()
    {
        gameObject.SetActive(false);
    }
}
