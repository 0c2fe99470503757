// Stand-in for the Unity engine's Application, Screen and SystemInfo: a desktop (Linux) player whose
// data folders lie under the working directory, on a 1280 x 720 screen, on a local network.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13
    }

    public enum NetworkReachability
    {
        NotReachable = 0,
        ReachableViaCarrierDataNetwork = 1,
        ReachableViaLocalAreaNetwork = 2
    }

    public enum LogType
    {
        Error = 0,
        Assert = 1,
        Warning = 2,
        Log = 3,
        Exception = 4
    }

    public static class Application
    {
        public static int targetFrameRate = -1;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        // the folder of that name under the working directory, made on first use
        private static string Folder(string name)
        {
            string path = Path.Combine(Directory.GetCurrentDirectory(), name);
            Directory.CreateDirectory(path);
            return path;
        }

        public static string dataPath
        {
            get { return Folder("Data"); }
        }

        public static string streamingAssetsPath
        {
            get { return Folder("StreamingAssets"); }
        }

        public static string persistentDataPath
        {
            get { return Folder("PersistentData"); }
        }

        public static string temporaryCachePath
        {
            get { return Folder("TemporaryCache"); }
        }

        /// <summary>There is no browser: the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("[OpenURL] " + url);
        }

        /// <summary>Asks the host program to stop after this frame.</summary>
        public static void Quit()
        {
            Console.WriteLine("[Application] Quit");
            Engine.QuitRequested = true;
        }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        public static int sleepTimeout = SleepTimeout.SystemSetting;

        public static int width
        {
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public static class SystemInfo
    {
        private static string s_deviceId;

        /// <summary>A hash of the machine's id (/etc/machine-id, else its name): the same on every run.</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (s_deviceId == null)
                {
                    string id = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
                    s_deviceId = Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(id))).ToLowerInvariant();
                }
                return s_deviceId;
            }
        }
    }
}
