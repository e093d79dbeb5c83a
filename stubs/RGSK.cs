// Stand-in for the RGSK racing kit: its menu manager and race types, as far as the game's scripts use them.
using UnityEngine;

namespace RGSK
{
    public class MenuManager : MonoBehaviour
    {
        public static MenuManager Instance;
        public static int TotalCars = 5, TotalLvls = 5;
        public float OffsetX = 640, OffsetY = 360;

        void Awake()
        {
            Instance = this;
        }

        public void InAppSuccessCallBack()
        {
            Debug.Log("MenuManager: purchase applied, menu refreshed");
        }
    }

    public class RaceManager
    {
        public enum RaceType { Checkpoints, LapKnockout }
    }
}
