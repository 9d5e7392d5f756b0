// Stand-in for Unity's Android bridge (AndroidJavaClass/AndroidJavaObject): there is no Android device;
// calls are recorded on the object, and startActivity prints the intent it was given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        // Each call made on this object: method name and arguments.
        public readonly List<KeyValuePair<string, object[]>> calls = new List<KeyValuePair<string, object[]>>();

        public AndroidJavaObject(string className, params object[] args) { }

        public void Call(string methodName, params object[] args)
        {
            calls.Add(new KeyValuePair<string, object[]>(methodName, args));
            if (methodName == "startActivity") PrintIntent(args.Length > 0 ? args[0] as AndroidJavaObject : null);
        }

        // Builder-style calls (setAction, setType, putExtra ...) hand back this object.
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Call(methodName, args);
            if (typeof(ReturnType) == typeof(AndroidJavaObject) || typeof(ReturnType).IsInstanceOfType(this)) return (ReturnType)(object)this;
            return default;
        }

        // Static fields: the constants' names as strings ("ACTION_SEND"); currentActivity an object.
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (typeof(FieldType) == typeof(string)) return (FieldType)(object)fieldName;
            if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(FieldType)))
                return (FieldType)(object)new AndroidJavaObject(fieldName == "currentActivity" ? "android.app.Activity" : fieldName);
            return default;
        }

        static void PrintIntent(AndroidJavaObject intent)
        {
            if (intent == null) { Console.WriteLine("startActivity: (no intent)"); return; }
            string action = null, type = null;
            var extras = new List<string>();
            foreach (var c in intent.calls)
            {
                if (c.Key == "setAction" && c.Value.Length > 0) action = Convert.ToString(c.Value[0]);
                else if (c.Key == "setType" && c.Value.Length > 0) type = Convert.ToString(c.Value[0]);
                else if (c.Key == "putExtra") extras.Add(string.Join(" = ", c.Value.Select(v => Convert.ToString(v))));
            }
            Console.WriteLine("startActivity: action " + action + ", type " + type + (extras.Count > 0 ? ", extras: " + string.Join("; ", extras) : ""));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
