// Stands in for UnityEngine.AndroidJavaObject: reaches the C# class in stubs/Android whose full name is the Java class name.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
        internal Type type;
        internal object target;

        internal AndroidJavaObject(Type type, object target)
        {
            this.type = type;
            this.target = target;
        }

        public T GetStatic<T>(string fieldName)
        {
            FieldInfo f = type.GetField(fieldName, All);
            return Wrap<T>(f != null ? f.GetValue(null) : type.GetProperty(fieldName, All).GetValue(null));
        }

        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, args);
        public void Call(string methodName, params object[] args) => Invoke(methodName, args);
        public T Call<T>(string methodName, params object[] args) => Wrap<T>(Invoke(methodName, args));

        object Invoke(string name, object[] args)
        {
            // Picks the first method with this name and argument count and ignores the argument
            // types, whereas Unity resolves the Java method from a signature built from those
            // types.
            MethodInfo m = type.GetMethods(All).First(x => x.Name == name && x.GetParameters().Length == args.Length);
            return m.Invoke(m.IsStatic ? null : target, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        static T Wrap<T>(object o)
        {
            if (typeof(T) == typeof(AndroidJavaObject) && o != null)
                return (T)(object)new AndroidJavaObject(o.GetType(), o);
            return (T)o;
        }
    }
}
