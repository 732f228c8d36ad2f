using UnityEngine;
using UnityEngine.SceneManagement;

public class HazardController : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Uses solid collisions rather than triggers; touching a hazard ends the run and clears the
    /// score.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision) 
    {
        if(collision.gameObject.tag == "player")
        {
            SceneManager.LoadScene("GameOver");
            ScoreScript.scoreValue = 0;
        }
    }
}
