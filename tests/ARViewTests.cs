using TelsaVik;
using UnityEngine;
using Xunit;

/// <summary>
/// The AR view, with the rig of the guide's scene: ARManager turns the tracker's results into the
/// image target's pose and shows or hides what lies on it.
/// </summary>
public class ARViewTests : SceneTest
{
    private readonly Transform target;
    private readonly Renderer onTarget;

    public ARViewTests()
    {
        WriteDatabase("targets.db", "card", "card-1");
        target = Scenes.BuildARRig("targets.db").transform;
        GameObject arCamera = GameObject.Find("ARCamera");
        arCamera.transform.localPosition = new Vector3(1, 0, 0);
        // The engine refuses every signature: there is no key.
        arCamera.GetComponent<ARManager>().AppSignature = "a-signature";
        GameObject bolt = new GameObject("bolt");
        bolt.transform.parent = target;
        onTarget = bolt.AddComponent<MeshRenderer>();
        Host.RunFrame();
    }

    /// <summary>
    /// A GL pose, column-major: x axis, y axis and the translation (0, 0, -0.5), half a unit in
    /// front of the camera.
    /// </summary>
    private static void PutInView(float[] xAxis, float[] yAxis)
    {
        float[] pose = { xAxis[0], xAxis[1], 0, 0, yAxis[0], yAxis[1], 0, 0, 0, 0, 1, 0, 0, 0, -0.5f, 1 };
        Native.standInSetTrackable("card-1", pose, new float[] { 0.2f, 0.1f });
        Host.RunFrame();
    }

    [Fact]
    public void WithoutATargetInViewNothingShows()
    {
        Host.RunFrame();
        Assert.False(onTarget.enabled);
    }

    [Fact]
    public void ATargetInViewIsPlacedFacingTheCamera()
    {
        PutInView(new float[] { 1, 0 }, new float[] { 0, 1 });
        Assert.True(onTarget.enabled);
        AssertNear(new Vector3(1, 0, 0.5f), target.position);
        AssertNear(new Vector3(0, 0, -1), target.rotation * new Vector3(0, 1, 0));
        AssertNear(new Vector3(1, 0, 0), target.rotation * new Vector3(1, 0, 0));

        PutInView(new float[] { 0, 1 }, new float[] { -1, 0 });
        AssertNear(new Vector3(0, 1, 0), target.rotation * new Vector3(1, 0, 0));
        AssertNear(new Vector3(0, 0, -1), target.rotation * new Vector3(0, 1, 0));

        Native.standInSetTrackable(null, null, null);
        Host.RunFrame();
        Assert.False(onTarget.enabled);
    }

    [Fact]
    public void LeavingTheSceneHidesTheTargetAndClosesTheCamera()
    {
        int[] previewSize = new int[2];
        Native.getCameraPreviewSize(previewSize);
        Assert.Equal(new[] { 64, 48 }, previewSize);
        PutInView(new float[] { 1, 0 }, new float[] { 0, 1 });
        Assert.True(onTarget.enabled);

        UnityEngine.SceneManagement.SceneManager.LoadScene(5);
        Assert.False(onTarget.enabled);
        Native.getCameraPreviewSize(previewSize);
        Assert.Equal(new[] { 0, 0 }, previewSize);
    }
}
