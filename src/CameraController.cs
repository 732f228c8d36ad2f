using UnityEngine;

/// <summary>
/// Moves the camera by the player's horizontal change each frame, keeping the offset set in the
/// scene.
/// </summary>
public class CameraController : MonoBehaviour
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
        // Only x follows the player, so jumps do not move the camera vertically.
        distanceToMove = (thePlayer.transform.position.x - lastPlayerPosition.x);
        transform.position = new Vector3(transform.position.x + distanceToMove, transform.position.y, transform.position.z);
        lastPlayerPosition = thePlayer.transform.position;
    }
}
