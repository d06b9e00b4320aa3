// Stand-in for the Android device side (AndroidJavaObject / AndroidJavaClass): every call is
// recorded with its arguments in AndroidJava.Calls and answers the default value; a host or test
// that plays the device sets AndroidJava.OnCall to answer. No payment, login or ad ever happens.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class AndroidJava
    {
        /// <summary>"Class.method" or "object.method" with the arguments, in call order.</summary>
        public static readonly List<KeyValuePair<string, object[]>> Calls = new List<KeyValuePair<string, object[]>>();

        /// <summary>Told of each call after it is recorded: the method name and its arguments.</summary>
        public static Action<string, object[]> OnCall;

        internal static void Record(string who, string method, object[] args)
        {
            lock (Calls)
            {
                Calls.Add(new KeyValuePair<string, object[]>(who + "." + method, args));
            }
            Action<string, object[]> onCall = OnCall;
            if (onCall != null)
            {
                onCall(method, args);
            }
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        private readonly string _className;

        public AndroidJavaObject(string className, params object[] args)
        {
            _className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            AndroidJava.Record(_className, methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            AndroidJava.Record(_className, methodName, args);
            return default(T);
        }

        public void CallStatic(string methodName, params object[] args)
        {
            AndroidJava.Record(_className, methodName, args);
        }

        /// <summary>A static object field is another stand-in object, named after the field.</summary>
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(AndroidJavaObject))
            {
                return (T)(object)new AndroidJavaObject(_className + "." + fieldName);
            }
            return default(T);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
