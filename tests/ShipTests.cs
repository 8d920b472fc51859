/*
 * Checks the two ship scripts and MouseLookNew one frame at a time. Moves runs a single 0.02 s
 * frame for one ship and compares its change of position on each axis with the given step, to
 * within 0.0001. Each test lets go of the keys, buttons and axes it holds before it ends, and
 * TurnedShip sets Forward again for the next test.
 */
using UnityEngine;
using Xunit;

// Input and Time are static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ShipTests
{
    const float deltaTime = 0.02f;

    static void Moves(GameObject ship, float x, float y, float z)
    {
        Vector3 from = ship.transform.position;
        PlayerLoop.Frame(deltaTime, ship);
        Vector3 to = ship.transform.position;
        Assert.Equal(x, to.x - from.x, 0.0001f);
        Assert.Equal(y, to.y - from.y, 0.0001f);
        Assert.Equal(z, to.z - from.z, 0.0001f);
    }

    // Forward moves along the ship's own first axis, turned here to -z.
    static GameObject TurnedShip<T>() where T : MonoBehaviour, new()
    {
        var ship = new GameObject("ship");
        ship.AddComponent<CharacterController>();
        ship.AddComponent<T>();
        // A +90 degree turn about up sends (1, 0, 0) to (0, 0, -1), so forward steps show up as
        // -z.
        ship.transform.localRotation = Quaternion.AngleAxis(90f, Vector3.up);
        Input.SetAxis("Forward", 1f);
        return ship;
    }

    [Fact]
    public void SpaceshipFliesForwardFasterSlowerAndUp()
    {
        var ship = TurnedShip<spaceship>();
        Moves(ship, 0f, 0f, -0.1f);
        // Both frames with LeftAlt held step 0.5, so the faster speed lasts while the key is held,
        // not just on the frame it went down.
        Input.SetKey(KeyCode.LeftAlt, true);
        Moves(ship, 0f, 0f, -0.5f);
        Moves(ship, 0f, 0f, -0.5f);
        Input.SetKey(KeyCode.LeftAlt, false);
        Moves(ship, 0f, 0f, -0.1f);
        Input.SetKey(KeyCode.RightAlt, true);
        Moves(ship, 0f, 0f, -0.01f);
        Input.SetKey(KeyCode.RightAlt, false);
        Moves(ship, 0f, 0f, -0.1f);
        // With LeftShift held over two frames, the ship rises 0.1 only on the frame the key went
        // down and then flies forward again.
        Input.SetKey(KeyCode.LeftShift, true);
        Moves(ship, 0f, 0.1f, 0f);
        Moves(ship, 0f, 0f, -0.1f);
        Input.SetKey(KeyCode.LeftShift, false);
        Input.SetAxis("Forward", 0f);
    }

    [Fact]
    public void Spaceship23FliesThroughItsControllerAndJumpsAndFalls()
    {
        var ship = TurnedShip<spaceship23>();
        Moves(ship, 0f, 0f, -0.1f);
        Input.SetKey(KeyCode.LeftAlt, true);
        Moves(ship, 0f, 0f, -0.5f);
        Input.SetKey(KeyCode.LeftAlt, false);
        Input.SetAxis("Forward", 0f);
        Input.SetButton("Jump", true);
        // With Forward at 0, holding Jump lifts the ship 0.06 in one frame and holding Fire1 drops
        // it 0.02; with nothing held it stays put.
        Moves(ship, 0f, 0.06f, 0f);
        Input.SetButton("Jump", false);
        Input.SetButton("Fire1", true);
        Moves(ship, 0f, -0.02f, 0f);
        Input.SetButton("Fire1", false);
        Moves(ship, 0f, 0f, 0f);
    }

    [Fact]
    public void MouseLookTurnsTheObjectDamped()
    {
        var look = new GameObject("look").AddComponent<MouseLookNew>();
        Input.SetAxis("Mouse X", 10f);
        Input.SetAxis("Mouse Y", 20f);
        PlayerLoop.Frame(0.1f, look.gameObject);
        Input.SetAxis("Mouse X", 0f);
        Input.SetAxis("Mouse Y", 0f);
        Assert.Equal(1f, look.rotationX, 0.0001f);
        Assert.Equal(2f, look.rotationY, 0.0001f);
        // This is applied right to left: first the pitch, rotationY about left, then the yaw,
        // rotationX about up.
        Quaternion expected = Quaternion.AngleAxis(1f, Vector3.up) * Quaternion.AngleAxis(2f, Vector3.left);
        Quaternion turned = look.transform.localRotation;
        Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { turned.x, turned.y, turned.z, turned.w }, (a, b) => System.Math.Abs(a - b) < 1e-6f);
        PlayerLoop.Frame(0.1f, look.gameObject);
        // One 0.1 s frame with inputs 10 and 20 gave rotationX 1. The frame just run had no input,
        // yet rotationX still grew to 1.9, so the turn eases on after the mouse stops.
        Assert.Equal(1.9f, look.rotationX, 0.0001f);
    }

    [Fact]
    public void ClampAngleWrapsPast360AndClamps()
    {
        // Angles beyond plus or minus 360 are brought back by 360 before clamping: 370 gives 10,
        // while 100 against a limit of 90 gives 90.
        Assert.Equal(10f, MouseLookNew.ClampAngle(370f, -360f, 360f), 0.0001f);
        Assert.Equal(-10f, MouseLookNew.ClampAngle(-370f, -360f, 360f), 0.0001f);
        Assert.Equal(90f, MouseLookNew.ClampAngle(100f, -90f, 90f));
        Assert.Equal(-90f, MouseLookNew.ClampAngle(-100f, -90f, 90f));
    }
}
