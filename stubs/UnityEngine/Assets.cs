// Stand-in for the Unity engine API: the asset types TextAsset, AudioClip and Sprite.
namespace UnityEngine
{
    public class TextAsset : Object
    {
        private readonly byte[] data;

        public TextAsset() : this(new byte[0]) { }

        // Stand-in constructor: an asset holding these bytes.

        public TextAsset(byte[] bytes) { data = bytes; }

        public byte[] bytes => (byte[])data.Clone();
    }

    public sealed class AudioClip : Object
    {
        private int samples;
        private int frequency;

        private AudioClip() { }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, frequency = frequency };
        }

        // Seconds.
        public float length => (float)samples / frequency;
    }

    public sealed class Sprite : Object
    {
    }
}
