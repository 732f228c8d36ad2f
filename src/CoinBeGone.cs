using UnityEngine;

/// <summary>
/// Moves this object along with the player on x by the same distance each frame, like the camera.
/// </summary>
public class CoinBeGone : MonoBehaviour
{
    public PlayerScript thePlayer;
    private Vector3 lastPlayerPosition;
    private float distanceToMove;
    // Start is called before the first frame update
    void Start()
    {
        thePlayer = FindObjectOfType<PlayerScript>();
        lastPlayerPosition = thePlayer.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Uses the change since the last frame, so the starting offset from the player stays
        // fixed.
        distanceToMove = (thePlayer.transform.position.x - lastPlayerPosition.x);
        transform.position = new Vector3(transform.position.x + distanceToMove, transform.position.y, transform.position.z);
        lastPlayerPosition = thePlayer.transform.position;
    }
}
