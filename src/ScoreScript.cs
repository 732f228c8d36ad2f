using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the shared score; scoreValue is static so pickups and resets change it from anywhere.
/// </summary>
public class ScoreScript : MonoBehaviour
{
    public static int scoreValue = 0;
    public Text score;

    // Start is called before the first frame update
    void Start()
    {
        score = GetComponent<Text>();
        // Shows zero at first, before the first Update reads the stored value.
        score.text = "Score: " + 0;
    }

    // Update is called once per frame
    void Update()
    {
        score.text = "Score: " + scoreValue;
    }
}
