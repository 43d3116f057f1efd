/*
 * ActivateGameOver sets the boss animator's CharacterDead flag and hides the player model. Four
 * seconds later it loads scene build index 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOver : MonoBehaviour
{
    public GameObject EndBoss;
    Animator EnemyAnimator;
    public GameObject PlayerModel;
    // Start is called before the first frame update
    void Start()
    {
        EnemyAnimator = EndBoss.GetComponent<Animator>();
    }

    /// <summary>
    /// This relies on Start having cached EnemyAnimator, so it must not be called before Start
    /// runs.
    /// </summary>
    public void ActivateGameOver()
    {
        EnemyAnimator.SetBool("CharacterDead", true);

        StartCoroutine(Restart());
    }

    IEnumerator Restart()
    {
        PlayerModel.SetActive(false);
        yield return new WaitForSeconds(4);
        SceneManager.LoadScene(1);
    }

}
