/*
 * Holds one AudioSource for music and one for effects, and plays clips by index from arrays set in
 * the inspector.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource bgmSource;
    public AudioSource seSource;
    public AudioClip[] bgmtrack = new AudioClip[5];
    public AudioClip[] setrack = new AudioClip[5];
    public bool[] bgmloopf = {true, true, true, false, false};
    // Use this for initialization
    void Start()
    {
    }

    public void bgmPlay(int track, float vol)
    {
        bgmSource.clip = bgmtrack[track];
        bgmSource.volume = vol;
        // Looping is set per index from bgmloopf, so tracks 3 and 4 play once.
        bgmSource.loop = bgmloopf[track];
        bgmSource.Play();
    }

    public void bgmVolC(float vol)
    {
        bgmSource.volume = vol;
    }

    public void bgmStop()
    {
        bgmSource.Stop();
    }

    public bool bgmCheck()
    {
        return (bgmSource.isPlaying);
    }

    public void sePlay(int track, float vol)
    {
        // PlayOneShot lets effects overlap without cutting off one another or the music.
        seSource.PlayOneShot(setrack[track], vol);
    }
}
