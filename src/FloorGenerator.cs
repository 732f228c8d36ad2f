/*
 * Spawns floor pieces the way the ceiling generator does and also makes gaps. Ten floor numbers
 * are drawn once in Start. Each spawn looks up all ten, so a new floor carrying one of those
 * numbers is destroyed as soon as it is named.
 */
using UnityEngine;

public class FloorGenerator : MonoBehaviour
{
    public GameObject theFloor;
    public Transform generationPoint;
    public float distanceBetween;
    private float platformWidth;
    private float cloneNum;
    private string cloneName;

    /// <summary>
    /// Gap positions, one drawn from each block of about 25 floor numbers.
    /// </summary>
    private int first;
    private int second;
    private int third;
    private int fourth;
    private int fifth;
    private int sixth;
    private int seventh;
    private int eighth;
    private int ninth;
    private int tenth;

    // Start is called before the first frame update
    void Start()
    {
        // The int overload leaves out its upper bound, so first is 1 to 24 and second is 26 to 49;
        // multiples of 25 and numbers above 249 never become gaps.
        first = Random.Range(1, 25);
        second = Random.Range(26, 50);
        third = Random.Range(51, 75);
        fourth = Random.Range(76, 100);
        fifth = Random.Range(101, 125);
        sixth = Random.Range(126, 150);
        seventh = Random.Range(151, 175);
        eighth = Random.Range(176, 200);
        ninth = Random.Range(201, 225);
        tenth = Random.Range(226, 250);

        platformWidth = theFloor.GetComponent<BoxCollider2D>().size.x;
        cloneNum = 0;
        cloneName = "Floor(" + cloneNum + ")";
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x < generationPoint.position.x)
        {
            transform.position = new Vector3(transform.position.x + platformWidth + distanceBetween, transform.position.y, transform.position.z);
            GameObject floorClone = Instantiate(theFloor, transform.position, transform.rotation);
            cloneNum++;
            cloneName = "Floor(" + cloneNum + ")";
            floorClone.name = cloneName;
            // The floor named just above can already be found, so when cloneNum matches one of the
            // ten, that floor is destroyed at the end of this frame.
            Destroy(GameObject.Find("Floor(" + first + ")"));
            Destroy(GameObject.Find("Floor(" + second + ")"));
            Destroy(GameObject.Find("Floor(" + third + ")"));
            Destroy(GameObject.Find("Floor(" + fourth + ")"));
            Destroy(GameObject.Find("Floor(" + fifth + ")"));
            Destroy(GameObject.Find("Floor(" + sixth + ")"));
            Destroy(GameObject.Find("Floor(" + seventh + ")"));
            Destroy(GameObject.Find("Floor(" + eighth + ")"));
            Destroy(GameObject.Find("Floor(" + ninth + ")"));
            Destroy(GameObject.Find("Floor(" + tenth + ")"));
            // As with the other generators, only the ten newest floors are kept.
            if (cloneNum > 10)
            {
                cloneNum -= 10;
                Destroy(GameObject.Find("Floor(" + cloneNum + ")"));
                cloneNum += 10;
            }
        }
    }
}
