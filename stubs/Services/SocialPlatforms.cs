// Stand-in for Unity's UnityEngine.SocialPlatforms namespace, which src/ names in using
// directives only: one placeholder type.
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
    }
}
