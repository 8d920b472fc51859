/*
 * Flies the object freely along its own axes each frame. Holding left Alt multiplies speed by five
 * and holding right Alt scales it to a tenth; releasing either key resets it to 5.
 */
using UnityEngine;

public class spaceship : MonoBehaviour
{
    private Vector3 moveDirection;
    private float speed = 5f;

    // Use this for initialization
    void Start()
    {
        moveDirection = Vector3.zero;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftAlt))
        {
            speed *= 5f;
        }
        if (Input.GetKeyUp(KeyCode.LeftAlt))
        {
            speed = 5f;
        }

        if (Input.GetKeyDown(KeyCode.RightAlt))
        {
            speed *= 0.1f;
        }
        if (Input.GetKeyUp(KeyCode.RightAlt))
        {
            speed = 5f;
        }
        // Forward drives local x, Horizontal local y and Vertical local z; on the frame left Shift
        // is pressed, straight up replaces this input.
        moveDirection = new Vector3(Input.GetAxis("Forward"), Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        if (Input.GetKeyDown(KeyCode.LeftShift))
        {
            moveDirection = Vector3.up;
        }
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= speed;
        transform.position += moveDirection * Time.deltaTime;
    }
}
