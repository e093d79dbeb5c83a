// Stand-in for the vehicle kit's follow camera: it holds the player car's script.
using UnityEngine;

public class VehicleCamera : MonoBehaviour
{
    public static VehicleCamera instance;
    public MonoBehaviour carScript;

    void Awake()
    {
        instance = this;
    }
}
