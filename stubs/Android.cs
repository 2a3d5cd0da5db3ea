// Stand-in for the native Android app behind AndroidJavaClass/AndroidJavaObject: every call is
// printed ("native: NAME args") and recorded; the AudioManager calls keep a music volume.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class NativeApp
    {
        public static readonly List<string> Calls = new List<string>();
        public static int MaxMusicVolume = 15;
        public static int MusicVolume = 6;

        public static void Reset() { Calls.Clear(); MusicVolume = 6; }

        internal static object Called(string method, object[] args, Type answer)
        {
            string line = (method + " " + string.Join(" ", args)).Trim();
            Calls.Add(line);
            Engine.Print("native: " + line);
            switch (method)
            {
                case "getSystemService": return new AndroidJavaObject("android.media.AudioManager");
                case "getStreamMaxVolume": return MaxMusicVolume;
                case "getStreamVolume": return MusicVolume;
                case "setStreamVolume": MusicVolume = Convert.ToInt32(args[1]); return null;
            }
            // Any method the stub doesn't list answers with a default (an empty string, zero or
            // null) and runs nothing, whereas Unity's AndroidJavaObject calls the Java method on
            // the device through JNI.
            if (answer == typeof(string)) return string.Empty;
            return answer != null && answer.IsValueType ? Activator.CreateInstance(answer) : null;
        }
    }

    public class AndroidJavaObject
    {
        public readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }
        public void Call(string methodName, params object[] args) { NativeApp.Called(methodName, args, null); }
        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return (ReturnType)NativeApp.Called(methodName, args, typeof(ReturnType));
        }
        /// <summary>UnityPlayer's one static field, the activity; any other field throws, as on a device.</summary>
        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (fieldName != "currentActivity") throw new Exception("java.lang.NoSuchFieldError: " + className + "." + fieldName);
            return (FieldType)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
