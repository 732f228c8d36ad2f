/*
 * Lays ceiling copies end to end ahead of the run: whenever this object is behind generationPoint,
 * it steps forward one collider width plus distanceBetween and drops a copy there. Each copy is
 * named Ceiling(n) from a running count, which is also how old copies are found and removed.
 */
using UnityEngine;

public class CeilingGenerator : MonoBehaviour
{
    public GameObject theCeiling;
    public Transform generationPoint;
    public float distanceBetween;
    private float platformWidth;
    private float cloneNum;
    private string cloneName;

    // Start is called before the first frame update
    void Start()
    {
        platformWidth = theCeiling.GetComponent<BoxCollider2D>().size.x;
        cloneNum = 0;
        cloneName = "Ceiling(" + cloneNum + ")";
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x < generationPoint.position.x)
        {
            transform.position = new Vector3(transform.position.x + platformWidth + distanceBetween, transform.position.y, transform.position.z);
            GameObject ceilClone = Instantiate(theCeiling, transform.position, transform.rotation);
            cloneNum++;
            cloneName = "Ceiling(" + cloneNum + ")";
            ceilClone.name = cloneName;
            // Keeps ten copies alive: spawning Ceiling(11) finds and destroys Ceiling(1); cloneNum
            // is lowered only to build that name.
            if(cloneNum > 10)
            {
                cloneNum -= 10;
                Destroy(GameObject.Find("Ceiling(" + cloneNum + ")"));
                cloneNum += 10;
            }
        }
    }
}
