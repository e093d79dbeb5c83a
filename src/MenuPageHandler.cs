/*
 * Plays the shared button sound through Sound_Manager's static instance.
 */
using UnityEngine;

public class MenuPageHandler : MonoBehaviour
{
    public static MenuPageHandler Instance;

    void Awake()
    {
        Instance = this;
    }

    public void ButtonSFX()
    {
        Sound_Manager._instance.Sound_Button.Play();
    }
}
