using UnityEngine;
using UnityEngine.SceneManagement;

public class SpikeController : MonoBehaviour
{
    /// <summary>
    /// Touching a spike trigger with the player tag ends the run and resets the static score.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision) 
    {
        if(collision.gameObject.tag == "player")
        {
            SceneManager.LoadScene("GameOver");
            ScoreScript.scoreValue = 0;
        }
    }

}
