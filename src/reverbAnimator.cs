/*
 * Sweeps the reverb zone on this object back and forth without end. Each Update steps the decay
 * ratio, decay time, reverb level and reflections level by fixed increments. It flips the sign of
 * each increment at its bounds and writes every value, along with fixed room, delay, diffusion and
 * density settings. Start must find an AudioReverbZone on the same object before Update runs.
 */
using UnityEngine;

public class reverbAnimator : MonoBehaviour
{
    public AudioReverbZone reverbZone;

    private int rzRoom = -1000;
    private float incDecayHFRatio = 0.001f;
    private float rzDecayHFRatio = 0.12f;
    private float incDecayTime = 0.005f;
    private float rzDecayTime = 0.12f;
    private int incReverb = 1;
    private int rzReverb = -2000;
    private float rzReverbDelay = 0.001f;
    private int incReflections = 1;
    private int rzReflections = -10000;
    private float rzReflectionsDelay = 0.1f;
    private float rzDiffusion = 0.1f;
    private float rzDensity = 50;

    void Start()
    {
        // Replaces any zone assigned in the Inspector with the one on this object.
        reverbZone = GetComponent<AudioReverbZone>();
        reverbZone.enabled = true;
        reverbZone.reverbPreset = AudioReverbPreset.User;
        reverbZone.minDistance = 5555;
        reverbZone.maxDistance = 5555;
    }

    // Update is called once per frame
    void Update()
    {

        reverbZone.room = rzRoom;
        // Steps are per frame, not per second: 0.12 to 2.0 at 0.001 takes about 1,880 frames. The
        // value that crosses a bound is still written this frame, and the reversed step applies
        // from the next frame.
        rzDecayHFRatio += incDecayHFRatio;
        if (rzDecayHFRatio <= 0.11f)
        {
            incDecayHFRatio *= -1;
        }
        if (rzDecayHFRatio >= 2.0f) {
            incDecayHFRatio *= -1;
        }
        reverbZone.decayHFRatio = rzDecayHFRatio;

        rzDecayTime += incDecayTime;
        if (rzDecayTime <= 0.11f)
        {
            incDecayTime *= -1;

        }
        if (rzDecayTime >= 20f) {
            incDecayTime *= -1;
        }
        reverbZone.decayTime = rzDecayTime;

        // Reverb climbs from −1999 to 2000 over about 4,000 frames, then falls back to −2001.
        rzReverb += incReverb;
        if (rzReverb <= -2001)
        {
            incReverb *= -1;

        }
        if (rzReverb >= 2000) {
            incReverb *= -1;
        }
        reverbZone.reverb = rzReverb;
        reverbZone.reverbDelay = rzReverbDelay;
        rzReflections += incReflections;
        if (rzReflections <= -10000)
        {
            incReflections *= -1;

        }
        if (rzReflections >= 1000)
        {
            incReflections *= -1;
        }
        reverbZone.reflections = rzReflections;
        reverbZone.reflectionsDelay = rzReflectionsDelay;		
        reverbZone.diffusion = rzDiffusion;
        reverbZone.density = rzDensity;
    }
}
