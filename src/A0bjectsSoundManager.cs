/*
 * Holds the level's sound clips and plays them through the AudioSource on the same GameObject.
 * Awake publishes the component in the static instance, so level scripts can call PlaySound with
 * one of its clip fields without holding a reference of their own.
 */
using UnityEngine;

/// <summary>
/// Plays the level's sounds on its AudioSource; the level scripts reach it through instance.
/// </summary>
public class A0bjectsSoundManager : MonoBehaviour
{
    /// <summary>
    /// Each Awake sets this field, so the last component to wake is the one used. Until the first
    /// Awake it stays null.
    /// </summary>
    public static A0bjectsSoundManager instance;

    private AudioSource audioSource;

    public AudioClip sound_DvereOpen;
    public AudioClip sound_VytahEnter;
    public AudioClip sound_dialogBubble;
    public AudioClip sound_menu;
    public AudioClip sound_objektiv;
    public AudioClip sound_zamceneDvere;
    public AudioClip sound_onoffPc;
    public AudioClip sound_Schody;
    public AudioClip sound_Unlock;
    public AudioClip sound_KartaTech;
    public AudioClip sound_KocourMeow;
    public AudioClip sound_VzkazPapir;
    public AudioClip sound_CudlikKlik;
    public AudioClip sound_ElektrinaZapnuta;
    public AudioClip sound_PojistkyKlik;
    public AudioClip sound_Plechovka;
    public AudioClip sound_Klic;
    public AudioClip sound_Baterka;
    public AudioClip sound_Locker;

    private void Awake()
    {
        instance = this;
        // PlaySound relies on this AudioSource, so one has to sit on the same GameObject.
        audioSource = GetComponent<AudioSource>();
    }

    public void PlaySound(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }

    /// <summary>
    /// PlayOneShot starts both clips in this same call, so they overlap rather than play one after
    /// the other.
    /// </summary>
    public void PlayTwoSounds(AudioClip prvni, AudioClip druhy)
    {
        PlaySound(prvni);
        PlaySound(druhy);
    }
}
