/*
 * Moves the object through a CharacterController, so collisions can stop it, using the same Alt
 * speed rules and local-axis input. Jump held moves it up and Fire1 held moves it down, each with
 * its own Move call. The controller must sit on the same object.
 */
using UnityEngine;

public class spaceship23 : MonoBehaviour
{
    private Vector3 moveDirection;
    private float speed = 5f;
    private CharacterController controller;

    // Use this for initialization
    void Start()
    {
        moveDirection = Vector3.zero;
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    private Vector3 moveUpAndDown = Vector3.zero;
    private float jumpSpeed = 2.0f;
    private float gravity = 10f;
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
        moveDirection = new Vector3(Input.GetAxis("Forward"), Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
        moveDirection = transform.TransformDirection(moveDirection);
        moveDirection *= speed;
        controller.Move(moveDirection * Time.deltaTime);

        if (Input.GetButton("Jump"))
        {
            moveUpAndDown.y = jumpSpeed;
            // The rise grows with speed: at speed 5 and 0.02 s frames, y = 2 + 10 × 5 × 0.02 = 3,
            // a move of 0.06 up.
            moveUpAndDown.y -= (gravity * -speed) * Time.deltaTime;
            controller.Move(moveUpAndDown * Time.deltaTime);
        }
        if (Input.GetButton("Fire1"))
        {
            moveUpAndDown.y = -jumpSpeed;
            // The same numbers give y = −2 + 1 = −1, a 0.02 drop; holding both buttons runs both
            // moves.
            moveUpAndDown.y += (gravity * speed) * Time.deltaTime;
            controller.Move(moveUpAndDown * Time.deltaTime);
        }
    }
}
