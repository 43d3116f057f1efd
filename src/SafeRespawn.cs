/*
 * Keeps a checkpoint in PlayerPrefs. SavePlayerPos stores the position and sets Saved.
 * LoadPlayerPos only sets the TimeToLoad flag. The next Start, for example after a scene reload,
 * restores the position when both flags are 1 and then clears TimeToLoad.
 */
using UnityEngine;

public class SafeRespawn : MonoBehaviour
{
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for missing keys, so nothing is restored before the first save.
        if (PlayerPrefs.GetInt("Saved") == 1 && PlayerPrefs.GetInt("TimeToLoad") == 1)
        {
            float P_x = PlayerPrefs.GetFloat("p_x");
            float P_y = PlayerPrefs.GetFloat("p_y");
            float P_z = PlayerPrefs.GetFloat("p_z");       
            Player.transform.position = new Vector3(P_x, P_y, P_z);

            // Clearing the flag means later scene loads start normally unless LoadPlayerPos is
            // called again.
            PlayerPrefs.SetInt("TimeToLoad", 0);
            PlayerPrefs.Save();

        }
    }

    public void SavePlayerPos()
    {
        PlayerPrefs.SetFloat("p_x", Player.transform.position.x);
        PlayerPrefs.SetFloat("p_y", Player.transform.position.y);
        PlayerPrefs.SetFloat("p_z", Player.transform.position.z);
        PlayerPrefs.SetInt("Saved", 1);
        PlayerPrefs.Save();
    }

    public void LoadPlayerPos()
    {
        PlayerPrefs.SetInt("TimeToLoad", 1);
        PlayerPrefs.Save();
    }
}
