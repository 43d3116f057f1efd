/*
 * Plays a random clip from audioClipArray as a one-shot on this object's AudioSource.
 */
using UnityEngine;

public class PlayRandomSound : MonoBehaviour
{
    public AudioSource _MyAudio;
    public AudioClip[] audioClipArray;
    void Awake()
    {
        _MyAudio = GetComponent<AudioSource>();
    }

    public void PlayAudioClip()
    {

        // The integer Random.Range excludes its upper bound, so the index runs from 0 to Length-1.
        // An empty array throws here.
        _MyAudio.clip = audioClipArray[Random.Range(0, audioClipArray.Length)];
        _MyAudio.PlayOneShot(_MyAudio.clip);

    }
}
