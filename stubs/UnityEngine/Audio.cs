// Stand-in for the Unity engine's audio: settings are kept, nothing is heard (there is no sound card).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public enum AudioRolloffMode
    {
        Linear
    }

    public enum AudioReverbPreset
    {
        User
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool spatialize;
        public float spatialBlend;
        public float dopplerLevel;
        public AudioRolloffMode rolloffMode;
        public float minDistance;
        public float maxDistance;
        public float reverbZoneMix;

        public bool isPlaying => false;

        public void Play()
        {
        }
    }

    public class AudioEchoFilter : Behaviour
    {
        public float delay;
        public float decayRatio;
        public float dryMix;
        public float wetMix;
    }

    public class AudioReverbZone : Behaviour
    {
        public AudioReverbPreset reverbPreset;
        public float minDistance;
        public float maxDistance;
        public int room;
        public float decayHFRatio;
        public float decayTime;
        public int reverb;
        public float reverbDelay;
        public int reflections;
        public float reflectionsDelay;
        public float diffusion;
        public float density;
    }

    public static class Resources
    {
        public static Object Load(string path)
        {
            return null;
        }
    }
}
