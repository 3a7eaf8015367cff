using UnityEngine;

public class SoundManger : MonoBehaviour
{
    public static SoundManger instance;
    public AudioSource engineAudio; //engine sound of the bike
    public AudioSource starAudio; //sound of a star won on the level complete panel

    void Awake()
    {
        instance = this;
    }

    public void EngineSound()
    {
        PlayIfSoundOn(engineAudio);
    }

    public void StarSound()
    {
        PlayIfSoundOn(starAudio);
    }

    // "SOUND" is set to "ON" or "OFF" by UIManager.Start and OnSoundOnOff.
    void PlayIfSoundOn(AudioSource audio)
    {
        if (PlayerPrefs.GetString("SOUND") == "ON")
        {
            audio.Play();
        }
    }
}
