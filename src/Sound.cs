/*
 * Serializable settings for one named clip, with inspector sliders for volume (0 to 1) and pitch
 * (0.1 to 3).
 */
using UnityEngine;

[System.Serializable]

public class Sound
{
    public string name;

    public AudioClip clip;

    [Range(0f, 1f)]
    public float volume;
    [Range(0.1f, 3f)]
    public float pitch;

    /// <summary>
    /// source is hidden from the inspector, so it is not set there.
    /// </summary>
    [HideInInspector]

    public AudioSource source;


}
