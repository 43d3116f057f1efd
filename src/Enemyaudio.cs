using UnityEngine;

public class Enemyaudio : MonoBehaviour
{
    /// <summary>
    /// Plays this object's AudioSource. It is called every frame once the player has jumped, so a
    /// sound already playing is not restarted.
    /// </summary>
    public void Start_Tut_sounds()
    {
        AudioSource source = GetComponent<AudioSource>();
        if (!source.isPlaying)
        {
            source.Play();
        }
    }
}
