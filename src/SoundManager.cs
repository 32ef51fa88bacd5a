/*
 * Plays clips by index through one AudioSource and applies the save's mute flag; instance is null
 * until an Awake has run.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioSource audioSource;
    public AudioClip[] clips;

    void Awake()
    {
        instance = this;
    }

    public void PlayOneShot(int i)
    {
        audioSource.PlayOneShot(clips[i]);
    }

    public void GetSoundMute()
    {
        audioSource.mute = GameInfoManager.GetInstance().info.soundMute;
    }
}
