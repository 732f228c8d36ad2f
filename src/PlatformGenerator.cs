/*
 * Generates platforms at random heights ahead of the run, with a spike on some of them. Each spawn
 * makes the run harder by widening the platform and spike scales and lengthening the gap, until
 * each reaches its cap.
 */
using UnityEngine;

public class PlatformGenerator : MonoBehaviour
{
    public GameObject thePlatform;
    public GameObject theSpike;
    public Transform platWidth;
    public Transform spikeWidth;
    public Transform generationPoint;
    public float distanceBetween;
    private float platformWidth;
    private float cloneNum;
    private string cloneName;
    /// <summary>
    /// Not set in Start, so it begins at the field default of zero.
    /// </summary>
    private float spikeCloneNum;
    private string spikeCloneName;
    private int spike;
    Vector3 width;
    Vector3 sWidth;

    // Start is called before the first frame update
    void Start()
    {
        platformWidth = thePlatform.GetComponent<BoxCollider2D>().size.x;
        cloneNum = 0;
        cloneName = "Platform(" + cloneNum + ")";
    }

    // Update is called once per frame
    void Update()
    {
        // Scales are read fresh each frame and edited as copies; they only take effect when
        // written back below.
        width = platWidth.localScale;
        sWidth = spikeWidth.localScale;
        if(transform.position.x < generationPoint.position.x)
        {
            // The step uses the collider width read once in Start, so it does not follow later
            // scale growth.
            transform.position = new Vector3(transform.position.x + platformWidth + distanceBetween, Random.Range(-3f, 1f), transform.position.z);
            GameObject platClone = Instantiate(thePlatform, transform.position, transform.rotation);
            cloneNum++;
            cloneName = "Platform(" + cloneNum + ")";
            platClone.name = cloneName;

            // Gives a value from 1 to 9, so about one platform in nine gets a spike.
            spike = Random.Range(1, 10);
            if (spike == 4)
            {
                // The spike sits half a unit above the platform and 5 deeper; the generator stays put.
                GameObject spikeClone = Instantiate(theSpike, new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z + 5), transform.rotation);
                spikeCloneNum++;
                spikeCloneName = "Spike(" + spikeCloneNum + ")";
                spikeClone.name = spikeCloneName;
                // Keeps the three newest spikes: Spike(4) removes Spike(1).
                if (spikeCloneNum > 3)
                {
                    spikeCloneNum -= 3;
                    Destroy(GameObject.Find("Spike(" + spikeCloneNum + ")"));
                    spikeCloneNum += 3;
                }
            }
            
            
            if(cloneNum > 10)
            {
                cloneNum -= 10;
                Destroy(GameObject.Find("Platform(" + cloneNum + ")"));
                cloneNum += 10;
            }
            if (width.x < 1.3)
            {
                // Grows the x scale by a twenty-fifth, e.g. 1.0 to 1.04, while it is below 1.3;
                // the spike's x scale is set to match while it stays below 2.067.
                width.x += width.x / 25;
                if(sWidth.x < 2.067)
                {
                    sWidth.x = 1.0f * width.x;
                    spikeWidth.localScale = sWidth;
                }
                platWidth.localScale = width;
            }
            if (distanceBetween < 11)
            {
                // Gap grows by a thirty-fifth per spawn, e.g. 3.5 to 3.6, while it is under 11.
                distanceBetween += distanceBetween / 35;
            }
        }
    }
}
