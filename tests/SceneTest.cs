using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in engine has global state (objects, scene, time): tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no scene, the start's scene builders registered, a small screen and a
/// working directory of its own; the scene is ended after it, which stops the AR view.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string folder = Directory.CreateTempSubdirectory().FullName;
    private readonly string previousDirectory = Directory.GetCurrentDirectory();

    protected SceneTest()
    {
        Host.Reset();
        Scenes.Register();
        Application.platform = RuntimePlatform.Android;
        Application.quitRequested = false;
        Screen.width = 64;
        Screen.height = 48;
        Directory.SetCurrentDirectory(folder);
    }

    public void Dispose()
    {
        Host.Reset();
        Native.standInSetTrackable(null, null, null);
        Directory.SetCurrentDirectory(previousDirectory);
        Directory.Delete(folder, true);
    }

    protected static void LoadScene(int buildIndex)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(buildIndex);
        Host.RunFrame();
    }

    protected static int ActiveScene
    {
        get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex; }
    }

    protected static T Find<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// A tap on the button, then a frame.
    /// </summary>
    protected static void Click(string name)
    {
        Find<Button>(name).onClick.Invoke();
        Host.RunFrame();
    }

    /// <summary>
    /// Writes a target database into StreamingAssets/TelsaVik, one JSON entry a target, in the
    /// database's field layout, and points the app's StreamingAssets there.
    /// </summary>
    protected byte[] WriteDatabase(string database, params string[] namesAndIds)
    {
        List<byte> bytes = new List<byte>();
        for (int i = 0; i < namesAndIds.Length; i += 2)
        {
            byte[] name = Encoding.UTF8.GetBytes(namesAndIds[i] + ".json");
            byte[] json = Encoding.UTF8.GetBytes("{\"TrackableName\": \"" + namesAndIds[i] + "\", \"TrackableId\": \"" + namesAndIds[i + 1] + "\"}");
            bytes.Add(0x80);
            bytes.Add(0x01);
            bytes.Add((byte)name.Length);
            bytes.AddRange(name);
            bytes.Add(0x02);
            bytes.AddRange(new byte[] { 0, 0, (byte)(json.Length >> 8), (byte)json.Length });
            bytes.AddRange(json);
            bytes.Add(0xC0);
        }
        bytes.Add(0);
        Application.streamingAssetsPath = Path.Combine(folder, "StreamingAssets");
        Directory.CreateDirectory(Path.Combine(Application.streamingAssetsPath, "TelsaVik"));
        File.WriteAllBytes(Path.Combine(Application.streamingAssetsPath, "TelsaVik", database), bytes.ToArray());
        return bytes.ToArray();
    }

    protected static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.Equal(expected.x, actual.x, 3);
        Assert.Equal(expected.y, actual.y, 3);
        Assert.Equal(expected.z, actual.z, 3);
    }

    /// <summary>
    /// The native stand-ins' entry points that the tests read, and the one call, for tests only,
    /// that puts a target in view (a null id takes it out).
    /// </summary>
    protected static class Native
    {
        [DllImport("TelsaVik")]
        public static extern void standInSetTrackable(string trackableId, float[] pose, float[] size);

        [DllImport("TelsaVik")]
        public static extern void getCameraPreviewSize(int[] size);

        [DllImport("TelsaVik")]
        public static extern void getProjectionMatrix(float[] proj);

        [DllImport("TelsaVik")]
        public static extern void createCurrentAppId(byte[] byteArray, int arrayLength, byte[] createdAppId, int[] appIdLength);

        [DllImport("VideoPlayer")]
        public static extern int getVideoWidth(string fileName);

        [DllImport("VideoPlayer")]
        public static extern int standInGetVideoFrame(string fileName);
    }
}
