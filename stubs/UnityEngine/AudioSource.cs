// Unity engine stand-in: a sound source. Playing prints the clip's name.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public float volume = 1;
        public float pitch = 1;

        public void Play()
        {
            Player.Print(gameObject.name + " plays " + (clip ? clip.name : "nothing") + (mute || volume == 0 ? " (silent)" : ""));
        }
    }
}
