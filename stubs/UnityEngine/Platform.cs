// Stand-in for the Unity engine, which cannot run here: the platform, screen and console. There is
// no browser or phone here, so a URL, a quit or a movie is printed and kept.
using System;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11
    }

    public static class Application
    {
        // The setters of platform and the paths are stand-in only: the start and the tests set them.
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static string dataPath { get; set; } = "Assets";
        public static string streamingAssetsPath { get; set; } = "Assets/StreamingAssets";
        public static string persistentDataPath { get; set; } = "Persistent";

        /// <summary>Stand-in only: the last URL that OpenURL was asked to open.</summary>
        public static string openedURL;

        /// <summary>Stand-in only: set once Quit was called.</summary>
        public static bool quitRequested;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
            openedURL = url;
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            quitRequested = true;
        }
    }

    public enum ScreenOrientation
    {
        LandscapeLeft = 3
    }

    public static class Screen
    {
        // The setters of width and height are stand-in only.
        public static int width { get; set; } = 1920;
        public static int height { get; set; } = 1080;
        public static ScreenOrientation orientation { get; set; }
    }

    public enum FullScreenMovieControlMode
    {
        CancelOnInput = 2
    }

    public static class Handheld
    {
        /// <summary>Stand-in only: the last movie that PlayFullScreenMovie was asked to play.</summary>
        public static string playedMovie;

        public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
        {
            Console.WriteLine("PlayFullScreenMovie: " + path);
            playedMovie = path;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
