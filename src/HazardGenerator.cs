/*
 * Spawns hazards in a row ahead of the run: when this object is behind generationPoint, it
 * advances by the hazard's collider width plus distanceBetween. It drops a copy named Hazard(n)
 * and keeps only the five newest.
 */
using UnityEngine;

public class HazardGenerator : MonoBehaviour
{
    public GameObject theHazard;
    public Transform generationPoint;
    public float distanceBetween;
    private float platformWidth;
    private float cloneNum;
    private string cloneName;

    // Start is called before the first frame update
    void Start()
    {
        platformWidth = theHazard.GetComponent<BoxCollider2D>().size.x;
        cloneNum = 0;
        cloneName = "Hazard(" + cloneNum + ")";
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x < generationPoint.position.x)
        {
            transform.position = new Vector3(transform.position.x + platformWidth + distanceBetween, transform.position.y, transform.position.z);
            GameObject hazardClone = Instantiate(theHazard, transform.position, transform.rotation);
            cloneNum++;
            cloneName = "Hazard(" + cloneNum + ")";
            hazardClone.name = cloneName;
            // With cloneNum 6, Hazard(1) is destroyed, which leaves Hazard(2) to Hazard(6);
            // cloneNum is lowered only to build that name.
            if (cloneNum > 5)
            {
                cloneNum -= 5;
                Destroy(GameObject.Find("Hazard(" + cloneNum + ")"));
                cloneNum += 5;
            }
        }
    }
}
