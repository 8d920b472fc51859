// The Unity host's part: builds the scene in code and runs its frames through the engine's stand-in,
// feeding the input device as a player would.
using System;
using System.Linq;
using UnityEngine;

var ship = new GameObject("ship");
ship.AddComponent<spaceship>();
ship.AddComponent<MouseLookNew>();
var ship23 = new GameObject("ship23");
// ship23 gets a CharacterController ahead of its scripts, while ship has none. Components run
// Start and Update in the order they were added.
ship23.AddComponent<CharacterController>();
ship23.AddComponent<spaceship23>();
ship23.AddComponent<MouseLookNew>();
// Range(1, 5) yields 1 through 5, so the moons are named moon1 to moon5.
var moons = Enumerable.Range(1, 5).Select(i => new GameObject("moon" + i)).ToArray();
foreach (var moon in moons)
{
    moon.AddComponent<the_moon_is_my_son>();
    moon.AddComponent<rotator>();
}
var reverb = new GameObject("reverb");
var zone = reverb.AddComponent<AudioReverbZone>();
reverb.AddComponent<reverbAnimator>();
var reverb2 = new GameObject("reverb2");
var zone2 = reverb2.AddComponent<AudioReverbZone>();
reverb2.AddComponent<reverbAnimator2>();
// PlayerLoop visits objects in this array's order each frame: the ships, then the reverb zones,
// then the moons.
var scene = new[] { ship, ship23, reverb, reverb2 }.Concat(moons).ToArray();

const int framesPerSecond = 60;
Input.SetAxis("Forward", 1f);
// 40 * 60 gives 2400 frames of 1/60 s, forty seconds of clock. Forward stays at 1 the whole time
// because it is set once, above.
for (int frame = 1; frame <= 40 * framesPerSecond; frame++)
{
    // Seconds count from 0: frames 1 to 60 are second 0, and frame 61 starts second 1.
    int second = (frame - 1) / framesPerSecond;
    Input.SetKey(KeyCode.LeftAlt, second >= 3 && second < 6);
    Input.SetKey(KeyCode.RightAlt, second >= 8 && second < 11);
    // Frame 780 is the last frame of second 12, so LeftShift is down for that one frame only:
    // GetKeyDown holds on frame 780 and GetKeyUp on frame 781.
    Input.SetKey(KeyCode.LeftShift, frame == 13 * framesPerSecond);
    Input.SetAxis("Mouse X", second >= 15 && second < 18 ? 1f : 0f);
    Input.SetAxis("Mouse Y", second >= 18 && second < 20 ? 1f : 0f);
    Input.SetButton("Jump", second >= 21 && second < 24);
    Input.SetButton("Fire1", second >= 25 && second < 28);
    PlayerLoop.Frame(1f / framesPerSecond, scene);
    // Prints after frames 60, 120 and so on, labelled 1s to 40s.
    if (frame % framesPerSecond == 0)
        Console.WriteLine($"{frame / framesPerSecond,2}s ship {ship.transform.position} {ship.transform.localRotation}"
            + $" | ship23 {ship23.transform.position} {ship23.transform.localRotation}"
            + $" | reverb {zone.decayTime:F2} {zone.reverb} {zone.reflections} | reverb2 {zone2.decayTime:F2} {zone2.reverb} {zone2.reflections}");
}
