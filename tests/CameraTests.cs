/*
 * Checks the camera feed and video playback against the Native layer, with each Host.RunFrame
 * standing for one engine frame. The first test builds a camera with a background plane as its
 * child, starts the device camera, and compares the projection, the texture the feed fills and the
 * plane's scale and distance with what Native reports. The second test puts video behaviours on
 * screens, plays, stops and pauses them, and reads the width and frame count of each video back
 * from Native.
 */
using TelsaVik;
using UnityEngine;
using Xunit;

/// <summary>
/// The camera feed behind the scene, and a video on a target, through the native stand-ins.
/// </summary>
public class CameraTests : SceneTest
{
    /// <summary>
    /// The kit's caller hands in its own video behaviour; this one plays and stops on request.
    /// </summary>
    private class TargetVideo : IVideoPlayerBehaviour
    {
        /// <summary>
        /// Play only forwards to the inherited Resume, so each Play call in the test is what starts
        /// or ends showing the video.
        /// </summary>
        public void Play(bool onOff)
        {
            Resume(onOff);
        }
    }

    [Theory]
    [InlineData(RuntimePlatform.WindowsEditor, 5, 3)]
    [InlineData(RuntimePlatform.OSXEditor, 3, 5)]
    public void TheCameraFeedFillsTheBackgroundPlane(RuntimePlatform platform, int red, int blue)
    {
        // Set before anything runs, because the platform decides which colour channel carries the
        // column and which the row: WindowsEditor expects red 5 and blue 3 for the pixel at column
        // 3, row 5, and OSXEditor the reverse.
        Application.platform = platform;
        GameObject cameraObject = new GameObject("Main Camera");
        Camera camera = cameraObject.AddComponent<Camera>();
        IDeviceCamera deviceCamera = cameraObject.AddComponent<IDeviceCamera>();
        GameObject background = new GameObject("CameraBackground");
        background.transform.parent = cameraObject.transform;
        MeshRenderer renderer = background.AddComponent<MeshRenderer>();
        renderer.sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
        background.AddComponent<ICameraBackgroundBehaviour>();

        Host.RunFrame();
        // Before StartCamera a frame assigns no texture to the plane.
        Assert.Null(renderer.sharedMaterial.mainTexture);

        deviceCamera.StartCamera();
        Host.RunFrame();
        float[] projection = new float[16];
        Native.getProjectionMatrix(projection);
        for (int i = 0; i < 16; i++)
        {
            // The array is read column-major: entry i is row i % 4 and column i / 4, so i = 5 is
            // the diagonal [1, 1] and i = 12 is [0, 3], the x translation.
            Assert.Equal(projection[i], camera.projectionMatrix[i % 4, i / 4]);
        }
        Assert.NotEqual(0f, projection[0]);

        // The stand-in's frame holds the column, the frame number and the row of each pixel.
        Texture2D texture = (Texture2D)renderer.sharedMaterial.mainTexture;
        Assert.Equal(64, texture.width);
        Color pixel = texture.GetPixel(3, 5);
        Assert.Equal(red / 255f, pixel.r, 5);
        Assert.Equal(blue / 255f, pixel.b, 5);
        Assert.Equal(0f, pixel.g, 5);
        // Each further frame raises the frame number in green by one step, from 0 to 1/255.
        Host.RunFrame();
        Assert.Equal(1 / 255f, texture.GetPixel(3, 5).g, 5);

        // 64 x 48 on a 64 x 48 screen, 0.9 of the far clip away: 900 by 675.
        AssertNear(new Vector3(900, 675, 0.1f), background.transform.localScale);
        // The plane lies along the camera's z axis at the same 900 that sets its scale.
        AssertNear(new Vector3(0, 0, 900), background.transform.localPosition);
        deviceCamera.StopCamera();
    }

    [Fact]
    public void AVideoOpensThenShowsThenStopsOrPauses()
    {
        GameObject screen = new GameObject("VideoScreen");
        screen.AddComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/Texture"));
        TargetVideo video = screen.AddComponent<TargetVideo>();
        video.VideoName = "taperlock.mp4";
        GameObject loopScreen = new GameObject("LoopScreen");
        loopScreen.AddComponent<MeshRenderer>();
        TargetVideo loop = loopScreen.AddComponent<TargetVideo>();
        loop.VideoName = "loop.mp4";
        loop.ContinuousPlaying = true;
        TargetVideo unnamed = new GameObject("Unnamed").AddComponent<TargetVideo>();
        Host.RunFrame();
        // A video behaviour with no VideoName is disabled after its first frame.
        Assert.False(unnamed.enabled);
        Assert.Equal(0, Native.getVideoWidth("taperlock.mp4"));

        video.Play(true);
        loop.Play(true);
        // The first frame after Play opens the video, which gives width 320, and its texture
        // reaches the material only one frame later.
        Host.RunFrame();
        Assert.Equal(320, Native.getVideoWidth("taperlock.mp4"));
        Assert.Null(screen.GetComponent<Renderer>().material.mainTexture);
        Host.RunFrame();
        Assert.NotNull(screen.GetComponent<Renderer>().material.mainTexture);
        // The x scale is negated, and z is 0.1 times the height over the width: 0.1 * 180 / 320 =
        // 0.05625.
        AssertNear(new Vector3(-0.1f, 0.1f, 0.1f * 180 / 320), screen.transform.localScale);
        Host.RunFrame();
        Host.RunFrame();
        Assert.Equal(2, Native.standInGetVideoFrame("taperlock.mp4"));

        video.Play(false);
        loop.Play(false);
        // Play(false) closes the video that does not play continuously at once, while the
        // continuous one stays open at width 320 and its frame count stops at 2.
        Assert.Equal(0, Native.getVideoWidth("taperlock.mp4"));
        Assert.Equal(320, Native.getVideoWidth("loop.mp4"));
        Host.RunFrame();
        Assert.Equal(2, Native.standInGetVideoFrame("loop.mp4"));

        // Shown again: the stopped video opens and prepares anew, the paused one goes on.
        video.Play(true);
        loop.Play(true);
        // After three frames the reopened video is only at frame 1, because opening and preparing
        // take frames, while the paused one goes on from 2 to 5.
        Host.RunFrame();
        Host.RunFrame();
        Host.RunFrame();
        Assert.Equal(320, Native.getVideoWidth("taperlock.mp4"));
        Assert.Equal(1, Native.standInGetVideoFrame("taperlock.mp4"));
        Assert.Equal(5, Native.standInGetVideoFrame("loop.mp4"));
    }
}
