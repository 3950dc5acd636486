// Unity engine stand-in: the scene's lighting settings. Nothing is drawn.
namespace UnityEngine
{
    public static class RenderSettings
    {
        public static bool fog;
        public static Material skybox;
        public static Color ambientLight;
    }
}
