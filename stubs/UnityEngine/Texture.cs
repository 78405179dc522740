// Stands in for UnityEngine.Texture: a blank placeholder with a name.
namespace UnityEngine
{
    public class Texture : Object
    {
    }
}
