/*
 * Loads the game-over or endless scene; Restart also clears the static score, which keeps its
 * value across scene loads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
    public void GameOver()
    {
        SceneManager.LoadScene("GameOver");
    }
    public void Restart() 
    {
        SceneManager.LoadScene("Endless");
        ScoreScript.scoreValue = 0;
    }
}
