// Stands in for UnityEngine.AudioClip: a blank placeholder with a name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
