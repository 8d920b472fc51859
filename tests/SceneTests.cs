/*
 * Runs the scene scripts through PlayerLoop.Frame and checks the components they change. Sways
 * runs a reverb animator on a zone for 11001 frames of 0.02 s (220.02 s of clock) and keeps the
 * extremes each setting reaches; the two reverb tests pass in the upper bounds. The rotator test
 * reads the script's private turns by reflection and rebuilds what two frames should give. The
 * moon test catches the lines AudioSource.Play logs, to count clip starts and check each one's
 * clip, pitch and timing.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SceneTests
{
    // Runs the zone past every bound once: each setting turns back where the script says.
    static void Sways<T>(float decayTimeBound, int reverbBound) where T : MonoBehaviour, new()
    {
        var reverb = new GameObject("reverb");
        var zone = reverb.AddComponent<AudioReverbZone>();
        reverb.AddComponent<T>();
        float minDecayTime = float.MaxValue, maxDecayTime = float.MinValue;
        int minReverb = int.MaxValue, maxReverb = int.MinValue, maxReflections = int.MinValue;
        for (int frame = 0; frame < 11001; frame++)
        {
            PlayerLoop.Frame(0.02f, reverb);
            minDecayTime = Math.Min(minDecayTime, zone.decayTime);
            maxDecayTime = Math.Max(maxDecayTime, zone.decayTime);
            minReverb = Math.Min(minReverb, zone.reverb);
            maxReverb = Math.Max(maxReverb, zone.reverb);
            maxReflections = Math.Max(maxReflections, zone.reflections);
        }
        Assert.Equal(AudioReverbPreset.User, zone.reverbPreset);
        Assert.Equal(5555f, zone.minDistance);
        Assert.Equal(5555f, zone.maxDistance);
        // Frames step past the exact turning points, so each decay-time bound gets a margin of
        // 0.01; the integer settings are compared exactly.
        Assert.InRange(minDecayTime, 0.1f, 0.11f);
        Assert.InRange(maxDecayTime, decayTimeBound, decayTimeBound + 0.01f);
        Assert.Equal(-2001, minReverb);
        Assert.Equal(reverbBound, maxReverb);
        Assert.Equal(1000, maxReflections);
    }

    [Fact]
    public void ReverbAnimatorSwaysBetweenItsBounds()
    {
        Sways<reverbAnimator>(20f, 2000);
    }

    [Fact]
    public void ReverbAnimator2SwaysBetweenItsBounds()
    {
        Sways<reverbAnimator2>(10f, 1000);
    }

    [Fact]
    public void RotatorTurnsTheObjectEachFrame()
    {
        var moon = new GameObject("moon");
        var spin = moon.AddComponent<rotator>();
        PlayerLoop.Frame(0.02f, moon);
        PlayerLoop.Frame(0.02f, moon);
        // Reads a private instance float of rotator by name; if that field is renamed, GetField
        // returns null and the test throws.
        float Turn(string field) => (float)typeof(rotator).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(spin);
        Assert.All(new[] { Turn("ranX"), Turn("ranY"), Turn("ranZ") }, turn => Assert.InRange(turn, 0.005f, 0.01f));
        // z about z, then x about x, then y about y, in the object's own frame, twice.
        Quaternion once = Quaternion.AngleAxis(Turn("ranY"), Vector3.up) * Quaternion.AngleAxis(-Turn("ranX"), Vector3.left) * Quaternion.AngleAxis(Turn("ranZ"), new Vector3(0f, 0f, 1f));
        // Turning -ranX about left equals ranX about +x, so once is one frame's turn. The rotation
        // starts at identity, so two frames give once * once, matched to within 1e-7.
        Quaternion expected = once * once;
        Quaternion turned = moon.transform.localRotation;
        Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { turned.x, turned.y, turned.z, turned.w }, (a, b) => Math.Abs(a - b) < 1e-7f);
    }

    [Fact]
    public void MoonsPlayClipsOfTheirOwnSetsAtTheScalesPitchesOneAtATime()
    {
        string[] sounds1 = { "my_son1_1", "my_son1_2", "my_son1_3", "my_son1_4", "my_son2_1", "my_son3_1", "my_son4_1", "my_son5_1", "my_son6_1", "my_son7_1" };
        string[] sounds2 = { "my_son8_1", "my_son8_2", "my_son9_1", "my_son10_1", "my_son10_2", "my_son11_1" };
        float[] pitches1 = { 1f, 0.5f, 0.6f, 0.70315f, 0.8333f, 1.2f, 1.4063f, 1.6666f, 2f };
        var moons = new[] { "moon1", "moon2", "moon3", "moon4", "moon5", "comet" }.Select(name => new GameObject(name)).ToArray();
        // There are five sets for six objects: moons 1 to 5 take them in order, and the comet at
        // index 5 is checked below never to play.
        var sets = new[] { sounds1, sounds2, sounds1, sounds2, sounds2 };
        foreach (var moon in moons)
            moon.AddComponent<the_moon_is_my_son>();
        var starts = new int[moons.Length];
        var playsUntil = new float[moons.Length];
        // Debug.Log writes to Console, so the redirect gathers the lines Play logs; finally puts
        // the console back even when an assert throws.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            // Stops once each of the first five moons has started at least 5 clips, or after
            // 100000 frames (500 s of clock).
            for (int frame = 0; frame < 100000 && starts.Take(5).Min() < 5; frame++)
            {
                PlayerLoop.Frame(0.005f, moons);
                // The buffer is emptied each frame, so each start line is seen once, in the frame
                // it was logged.
                string[] lines = log.ToString().Split('\n');
                log.GetStringBuilder().Clear();
                for (int i = 0; i < moons.Length; i++)
                {
                    if (!lines.Any(line => line.StartsWith(moons[i].name + " plays ")))
                        continue;
                    var source = moons[i].GetComponent<AudioSource>();
                    // playsUntil[i] is when this object's previous clip ends (0 before its first),
                    // so a start before then fails; a 2 s clip at pitch 0.5 ends 4 s after its
                    // start.
                    Assert.True(Time.time >= playsUntil[i], moons[i].name + " started a clip while one played");
                    Assert.Contains(source.clip.name, sets[i]);
                    Assert.Contains(source.pitch, pitches1);
                    Assert.True(source.isPlaying);
                    playsUntil[i] = Time.time + source.clip.length / source.pitch;
                    starts[i]++;
                }
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.All(starts.Take(5), count => Assert.InRange(count, 5, int.MaxValue));
        Assert.Equal(0, starts[5]);
        // Start loaded every clip.
        foreach (string field in new[] { "sounds1", "sounds2" })
            Assert.All((AudioClip[])typeof(the_moon_is_my_son).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(moons[0].GetComponent<the_moon_is_my_son>()), Assert.NotNull);
        // If any object, the comet included, lacked an AudioEchoFilter, GetComponent would give
        // null and reading enabled would throw; each one must have the filter, and it must be off.
        Assert.All(moons, moon => Assert.False(moon.GetComponent<AudioEchoFilter>().enabled));
    }
}
