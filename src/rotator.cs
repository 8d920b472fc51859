using UnityEngine;

public class rotator : MonoBehaviour
{
    private float ranX;
    private float ranY;
    private float ranZ;

    // Use this for initialization
    void Start()
    {
        //object spins in a random direction at a random rate between .005f and .01f, taken from their start value
        ranX = Random.Range(0.005f, 0.01f);
        ranY = Random.Range(0.005f, 0.01f);
        ranZ = Random.Range(0.005f, 0.01f);
        Debug.Log("ranX: " + ranX + ", ranY: " + ranY + ", ranZ: " + ranZ);
    }

    // Update is called once per frame
    void Update()
    {
        // Angles are degrees per frame, so the spin rate follows frame rate. At 60 fps that is 0.3
        // to 0.6 degrees per second on each axis.
        transform.Rotate(ranX, ranY, ranZ);
    }
}
