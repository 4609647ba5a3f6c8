// A plain stand-in for the Unity engine and, behind its Android bridge, the device: only what src/ calls.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement { }

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}

namespace UnityEngine
{
    public class MonoBehaviour { }

    public enum KeyCode { Escape }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Input
    {
        // The key that the host has set down for this frame, if any.
        public static KeyCode? KeyDown;

        public static bool GetKeyDown(KeyCode key) { return KeyDown == key; }
    }

    public static class Application
    {
        // Set once the app has quit, so that the host stops its frames.
        public static bool HasQuit;

        public static void Quit()
        {
            Debug.Log("Application -> Quit()");
            HasQuit = true;
        }
    }

    // An object on the stand-in device: the activity, its package manager or a launch intent.
    public class AndroidJavaObject : IDisposable
    {
        // The packages installed on the stand-in device; the host fills it.
        public static readonly List<string> InstalledPackages = new List<string>();

        // For a launch intent, the package that it opens.
        readonly string package;

        internal AndroidJavaObject(string package) { this.package = package; }

        public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }

        object Invoke(string methodName, object[] args)
        {
            switch (methodName)
            {
                case "getPackageManager":
                    return new AndroidJavaObject(null);
                case "getLaunchIntentForPackage":
                    string name = (string)args[0];
                    return InstalledPackages.Contains(name) ? new AndroidJavaObject(name) : null;
                case "startActivity":
                    Debug.Log("Activity -> startActivity " + ((AndroidJavaObject)args[0]).package);
                    return null;
                case "finishAndRemoveTask":
                    Debug.Log("Activity -> finishAndRemoveTask");
                    return null;
            }
            throw new Exception("java.lang.NoSuchMethodError: " + methodName);
        }

        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(null) { }

        // UnityPlayer's static currentActivity: this launcher's activity.
        public T GetStatic<T>(string fieldName) { return (T)(object)new AndroidJavaObject(null); }
    }
}
