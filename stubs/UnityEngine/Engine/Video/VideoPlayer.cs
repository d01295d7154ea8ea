// Stands for UnityEngine.Video: the project names the namespace and calls nothing in it.
namespace UnityEngine.Video
{
    public sealed class VideoPlayer : Behaviour { }
}
