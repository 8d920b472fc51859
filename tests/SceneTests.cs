using System;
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
        float Turn(string field) => (float)typeof(rotator).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(spin);
        Assert.All(new[] { Turn("ranX"), Turn("ranY"), Turn("ranZ") }, turn => Assert.InRange(turn, 0.005f, 0.01f));
        // z about z, then x about x, then y about y, in the object's own frame, twice.
        Quaternion once = Quaternion.AngleAxis(Turn("ranY"), Vector3.up) * Quaternion.AngleAxis(-Turn("ranX"), Vector3.left) * Quaternion.AngleAxis(Turn("ranZ"), new Vector3(0f, 0f, 1f));
        Quaternion expected = once * once;
        Quaternion turned = moon.transform.localRotation;
        Assert.Equal(new[] { expected.x, expected.y, expected.z, expected.w }, new[] { turned.x, turned.y, turned.z, turned.w }, (a, b) => Math.Abs(a - b) < 1e-7f);
    }
}
