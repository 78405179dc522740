// Stands in for UnityEngine.AndroidJavaClass: a Java class, found as the C# class of that full name in stubs/Android.
namespace UnityEngine
{
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(typeof(AndroidJavaClass).Assembly.GetType(className, true), null)
        {
        }
    }
}
