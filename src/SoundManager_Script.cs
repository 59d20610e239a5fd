using UnityEngine;

public class SoundManager_Script : MonoBehaviour
{
    public static SoundManager_Script _instance;                    // Sound manager of the scene
    public AudioSource buttonClickAudio;                            // Sound of a button click

    void Awake()
    {
        _instance = this;
    }

    public void buttonClickSound()
    {
        buttonClickAudio.Play();
    }
}
