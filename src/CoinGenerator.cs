/*
 * Places coins ahead of the run: when this object is behind generationPoint, it steps one coin
 * width plus distanceBetween2 forward, picks a random height and names each copy Coin(n).
 */
using UnityEngine;

public class CoinGenerator : MonoBehaviour
{
    public GameObject theCoin;
    public Transform generationPoint;
    public float distanceBetween2;
    private float cloneNum;
    private string cloneName;
    private float coinWidth;

    // Start is called before the first frame update
    void Start()
    {
        coinWidth = theCoin.GetComponent<BoxCollider2D>().size.x;
        cloneNum = 0;
        cloneName = "Coin(" + cloneNum + ")";
    }

    // Update is called once per frame
    void Update()
    {
        if(transform.position.x < generationPoint.position.x)
        {
            // The float overload of Random.Range returns a height from -3 to 1, both ends
            // included.
            transform.position = new Vector3(transform.position.x + coinWidth + distanceBetween2, Random.Range(-3f, 1f), transform.position.z);
            GameObject coinClone = Instantiate(theCoin, transform.position, transform.rotation);
            cloneNum++;
            cloneName = "Coin(" + cloneNum + ")";
            coinClone.name = cloneName;
            // Past ten coins, the one ten back is removed, e.g. Coin(1) when Coin(11) appears.
            if(cloneNum > 10)
            {
                cloneNum -= 10;
                Destroy(GameObject.Find("Coin(" + cloneNum + ")"));
                cloneNum += 10;
            }
        }
    }
}
