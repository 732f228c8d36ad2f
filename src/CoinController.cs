using UnityEngine;

public class CoinController : MonoBehaviour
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
    /// Awards ten points per coin and removes it so it cannot count twice.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision) 
    {
        if(collision.gameObject.tag == "player")
        {
            ScoreScript.scoreValue += 10;
            Destroy(gameObject);
        }
    }
}
