// Stands in for UnityEngine.Texture2D: a blank placeholder with a name.
namespace UnityEngine
{
    public class Texture2D : Texture
    {
    }
}
