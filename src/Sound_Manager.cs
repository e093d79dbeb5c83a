/*
 * Keeps one audio holder alive across scene loads and collects the AudioSource of each child into
 * a list on Awake, so that Stop_AllSounds can stop every collected source in one call.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;

public class Sound_Manager : MonoBehaviour
{
    public static Sound_Manager _instance;

    public AudioSource Sound_Menu;
    public AudioSource Sound_Button;
    public AudioSource Sound_PlayBg;
    public AudioSource Sound_LC;
    public AudioSource Sound_LF;
    public AudioSource Sound_Loading;
    public List<AudioSource> mlist_Sounds;

    private void Awake()
    {
        // Each Awake overwrites this, so the most recently awakened instance is the one stored.
        _instance = this;
        DontDestroyOnLoad(this);

        for (int j = 0; j < transform.childCount; j++)
        {
            mlist_Sounds.Add(transform.GetChild(j).gameObject.GetComponent<AudioSource>());
        }
    }

    #region other Methods
    public void Stop_AllSounds()
    {
        for (int k = 0; k < mlist_Sounds.Count; k++)
        {
            mlist_Sounds[k].Stop();
        }
    }
    #endregion
}
