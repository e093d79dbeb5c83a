/*
 * Drops a copy of WayPointObject 0.3 units above the player's car. The first copy comes half of
 * delayTime after StartGeneratePoints, and later copies follow every delayTime.
 */
using UnityEngine;

public class WayPointGenerator : MonoBehaviour {
    public float delayTime;
    public static WayPointGenerator Instance;
    public GameObject WayPointObject;

	// Use this for initialization
	void Awake () {
        Instance = this;
	}

    void Start()
    {
        
    }

    public void StartGeneratePoints()
    {
        Invoke("GeneratePoint", (delayTime/2.0f));
    }

     void GeneratePoint()
    {
        GameObject.Instantiate(WayPointObject, VehicleCamera.instance.carScript.gameObject.transform.position + new Vector3(0, 0.3f, 0), Quaternion.identity);
        // Reschedules itself, so drops go on with no end.
        Invoke("GeneratePoint", delayTime);
    }

    // Update is called once per frame
    void Update () {
	
	}
}
