// Stand-in for the Unity engine's audio: settings are kept, nothing is heard (there is no sound card).
using System;
using System.IO;
using System.Text;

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

        float playsUntil;

        public bool isPlaying => Time.time < playsUntil;

        // Stands in for the sound card: the clip plays from the clock's time for its length over the pitch.
        public void Play()
        {
            if (clip == null)
                return;
            playsUntil = Time.time + clip.length / pitch;
            // Unity's Play writes nothing to the log; this stub logs each start, and the scene
            // test counts starts by those lines.
            Debug.Log($"{gameObject.name} plays {clip.name} at pitch {pitch}, volume {volume:0.##}");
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
        // Loads Resources/<path>.wav from beside the running program; null where there is none.
        public static Object Load(string path)
        {
            // Unity loads from assets packed with the player, in any audio format it imports; this
            // stub reads only a .wav file from disk.
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav");
            if (!File.Exists(file))
                return null;
            byte[] wav = File.ReadAllBytes(file);
            int chunk = 12;
            while (Encoding.ASCII.GetString(wav, chunk, 4) != "data")
                chunk += 8 + BitConverter.ToInt32(wav, chunk + 4);
            int bytesPerSecond = BitConverter.ToInt32(wav, 28);
            return new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = (float)BitConverter.ToInt32(wav, chunk + 4) / bytesPerSecond };
        }
    }
}
