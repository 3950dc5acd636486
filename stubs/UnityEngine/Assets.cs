// Unity engine stand-in: assets. No art is loaded here: each is a named placeholder.
namespace UnityEngine
{
    public class Material : Object
    {
        public Color color = Color.white;

        public Material(string name)
        {
            this.name = name;
        }
    }

    public class Texture : Object
    {
        public Texture(string name)
        {
            this.name = name;
        }
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController(string name)
        {
            this.name = name;
        }
    }
}
