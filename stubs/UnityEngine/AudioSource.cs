// Stands in for UnityEngine.AudioSource: plays nothing, logs what it would play.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("PlayOneShot " + clip?.name);
        }
    }
}
