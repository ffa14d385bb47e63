/*
 * Keeps one persistent audio manager with separate music and effect sources. Static helpers play
 * clips only while the saved sound and music settings allow, and each ButtonClickSender click
 * event plays the click sound through EventManager.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;

    public AudioSource music;
    public AudioSource sound;

    public AudioClip buttonClick;
    public AudioClip tileToch;
    public AudioClip tileDropOk;
    public AudioClip tileDropError;
    public AudioClip tileDeleteGroup;
    public AudioClip tileDeleteBigGroup;
    public AudioClip scoreTick;
    public AudioClip endGame;
    public AudioClip changeCoinsOnEnd;
    public AudioClip changeCash;
    public AudioClip addMoney;
    public AudioClip dialogShow;
    
    void Awake()
    {
        // The first instance wins; later copies remove only this component and never subscribe.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);

            EventManager.Subscribe(ButtonClickSender.eOnButtonClick, OnClickAnyButton);
        } else
        {
            DestroyImmediate(this);
        }
    }

    void OnClickAnyButton(object arg)
    {
        PlaySound(buttonClick);
    }

    public static void PlaySound(AudioClip clip)
    {
        // PlayOneShot lets effects overlap on the single sound source; the call relies on instance
        // existing.
        if (PlayerData.isSound)
            instance.sound.PlayOneShot(clip);
    }

    /// <summary>
    /// Passing true plays the music while PlayerData.isMusik is on; false stops it.
    /// </summary>
    public static void PlayMusik(bool isPlay)
    {
        if (isPlay)
        {
            if (PlayerData.isMusik)
                instance.music.Play();
        }
        else
        {
            instance.music.Stop();
        }
    }
}
