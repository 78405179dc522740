// Stands in for UnityEngine.Material: holds the texture it shows.
namespace UnityEngine
{
    public class Material : Object
    {
        public Texture mainTexture;
    }
}
