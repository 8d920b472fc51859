using UnityEngine;

/// <summary>
/// Plays a random clip at a random pitch whenever the source is idle. Which clip bank is used
/// depends on the object's name.
/// </summary>
public class the_moon_is_my_son : MonoBehaviour
{
    private float[] pitches1 = new float[10];
    private float[] pitches2 = new float[7];
    private float[] cosmicOctaves = new float[4];
    private AudioClip[] sounds1 = new AudioClip[10];
    private AudioClip[] sounds2 = new AudioClip[6];
    private AudioSource aud1;
    private AudioEchoFilter dubber;
    private AudioClip sound1;
    private AudioClip sound2;
    private AudioClip sound3;
    private AudioClip sound4;
    private AudioClip sound5;
    private AudioClip sound6;
    private AudioClip sound7;
    private AudioClip sound8;
    private AudioClip sound9;
    private AudioClip sound10;
    private AudioClip sound11;
    private AudioClip sound12;
    private AudioClip sound13;
    private AudioClip sound14;
    private AudioClip sound15;
    private AudioClip sound16;
    private float volumeMax = 0.5f;
    private float volumeMin = 0.3f;
    private float clipLength;
    private int playTime;
    private int startTime;
    private float startSeconds;
    private float soundLength;
    private float oneHertz = 0.00022636726f;
    private float threeQuartersHertz;
    private int seconds = 0;

    // Use this for initialization
    void Start()
    {
        // Counts whole seconds from one second after start. The method is called by name, so
        // renaming tickTock breaks this call without a compile error.
        InvokeRepeating("tickTock", 1.0f, 1.0f);
        threeQuartersHertz = oneHertz * 0.75f;

        // Reuses an existing AudioSource or adds one, so the object always ends up with exactly
        // one that this script drives.
        if (!gameObject.TryGetComponent(out aud1))
        {
            aud1 = gameObject.AddComponent<AudioSource>();
        }

        // Paths are relative to a Resources folder and have no extension. A missing asset loads as
        // null and leaves a null slot in the banks.
        sound1 = (AudioClip)Resources.Load("Sounds/my_son1_1");
        sound2 = (AudioClip)Resources.Load("Sounds/my_son1_2");
        sound3 = (AudioClip)Resources.Load("Sounds/my_son1_3");
        sound4 = (AudioClip)Resources.Load("Sounds/my_son1_4");
        sound5 = (AudioClip)Resources.Load("Sounds/my_son2_1");
        sound6 = (AudioClip)Resources.Load("Sounds/my_son3_1");
        sound7 = (AudioClip)Resources.Load("Sounds/my_son4_1");
        sound8 = (AudioClip)Resources.Load("Sounds/my_son5_1");
        sound9 = (AudioClip)Resources.Load("Sounds/my_son6_1");
        sound10 = (AudioClip)Resources.Load("Sounds/my_son7_1");
        sound11 = (AudioClip)Resources.Load("Sounds/my_son8_1");
        sound12 = (AudioClip)Resources.Load("Sounds/my_son8_2");
        sound13 = (AudioClip)Resources.Load("Sounds/my_son9_1");
        sound14 = (AudioClip)Resources.Load("Sounds/my_son10_1");
        sound15 = (AudioClip)Resources.Load("Sounds/my_son10_2");
        sound16 = (AudioClip)Resources.Load("Sounds/my_son11_1");
        // The array lengths must match the number of clips filled in. Indices are drawn over
        // Length, so an unfilled slot would hand Play a null clip.
        sounds1[0] = sound1;
        sounds1[1] = sound2;
        sounds1[2] = sound3;
        sounds1[3] = sound4;
        sounds1[4] = sound5;
        sounds1[5] = sound6;
        sounds1[6] = sound7;
        sounds1[7] = sound8;
        sounds1[8] = sound9;
        sounds1[9] = sound10;
        sounds2[0] = sound11;
        sounds2[1] = sound12;
        sounds2[2] = sound13;
        sounds2[3] = sound14;
        sounds2[4] = sound15;
        sounds2[5] = sound16;
        // Volume is picked once per object, within 0.3 to 0.5.
        aud1.volume = Random.Range(volumeMin, volumeMax);
        aud1.spatialize = true;
        // Fully 3D sound with linear rolloff from 1 to 200 units, so the moon is silent beyond
        // 200. Doppler is off so moving moons keep their pitch.
        aud1.spatialBlend = 1;
        aud1.dopplerLevel = 0;
        aud1.rolloffMode = AudioRolloffMode.Linear;
        aud1.minDistance = 1f;
        aud1.maxDistance = 200f;
        aud1.reverbZoneMix = 1.0f;

        if (!gameObject.TryGetComponent(out dubber))
        {
            dubber = gameObject.AddComponent<AudioEchoFilter>();
        }
        // The echo filter is configured with random values but left disabled. The int Range
        // excludes its max, so delay falls between 10 and 4999 ms.
        dubber.enabled = false;
        dubber.delay = Random.Range(10, 5000);
        dubber.decayRatio = Random.Range(0f, 0.75f);
        dubber.dryMix = 1f;
        dubber.wetMix = Random.Range(0f, 0.75f);
        // Pitch scales playback rate: 0.5 plays an octave down and 2 an octave up. Both moon banks
        // draw from this table.
        pitches1[0] = 1f;
        pitches1[1] = 1f / 2f;
        pitches1[2] = 0.6f;
        pitches1[3] = 0.70315f;
        pitches1[4] = 0.8333f;
        pitches1[5] = 1f;
        pitches1[6] = 6f / 5f;
        pitches1[7] = 1.4063f;
        pitches1[8] = 1.6666f;
        pitches1[9] = 2f;
    }



    public void tickTock()
    {
        seconds++;
    }

    private void playAutomatically()
    {
        if (!aud1.isPlaying)
        {
            // The int Range excludes 1000, so there is a 1 in 1000 chance per frame. At 60 fps a
            // moon waits about 17 s on average before playing.
            if (Random.Range(0, 1000) < 1)
            {
                // Moons 1 and 3 use sounds1, and moons 2, 4 and 5 use sounds2. Any other name
                // keeps the previous clip (null at first) but still reaches Play.
                if (gameObject.name == "moon1")
                {
                    // The int Range excludes the array length, so the index stays in bounds.
                    aud1.clip = sounds1[Random.Range(0, sounds1.Length)];
                    aud1.pitch = pitches1[Random.Range(0, pitches1.Length)];
                }
                else if (gameObject.name == "moon2")
                {
                    aud1.clip = sounds2[Random.Range(0, sounds2.Length)];
                    aud1.pitch = pitches1[Random.Range(0, pitches1.Length)];
                }
                else if (gameObject.name == "moon3")
                {
                    aud1.clip = sounds1[Random.Range(0, sounds1.Length)];
                    aud1.pitch = pitches1[Random.Range(0, pitches1.Length)];
                }
                else if (gameObject.name == "moon4")
                {
                    aud1.clip = sounds2[Random.Range(0, sounds2.Length)];
                    aud1.pitch = pitches1[Random.Range(0, pitches1.Length)];
                }
                else if (gameObject.name == "moon5")
                {
                    aud1.clip = sounds2[Random.Range(0, sounds2.Length)];
                    aud1.pitch = pitches1[Random.Range(0, pitches1.Length)];
                }
                aud1.Play();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (!aud1.isPlaying)
        {
            playAutomatically();
        }
    }
}
