using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>
/// AnimationManager: bolts move from their start to their end over a second and turn.
/// </summary>
public class AnimationTests : SceneTest
{
    private readonly AnimationManager manager;

    public AnimationTests()
    {
        manager = new GameObject("_AnimationManager").AddComponent<AnimationManager>();
    }

    private static GameObject Bolt(string name)
    {
        GameObject bolt = new GameObject(name);
        bolt.transform.localPosition = new Vector3(1, 2, 3);
        return bolt;
    }

    [Fact]
    public void BoltsMoveAndTurnTheirWayUntilStopped()
    {
        GameObject boltIn = Bolt("in");
        GameObject boltOut = Bolt("out");
        GameObject bearingOut = Bolt("bearing");
        manager.StartAnimation(boltIn, AnimationTypes.ScrewinSmallBoltandKey);
        manager.StartAnimation(boltOut, AnimationTypes.ScrewoutBigBoltandKey);
        manager.StartAnimation(bearingOut, AnimationTypes.ScrewoutSmallBearingBoltandKey);
        AssertNear(new Vector3(0, 2, 3), boltIn.transform.localPosition);
        AssertNear(new Vector3(1, 2, 3), boltOut.transform.localPosition);

        Host.RunFrame();
        Thread.Sleep(300);
        Host.RunFrame();

        // Part of the way, in under a second: screwing in comes to (1, 2, 3) from 1 to the left,
        // screwing out goes 4 to the left.
        float inX = boltIn.transform.localPosition.x;
        float outX = boltOut.transform.localPosition.x;
        Assert.InRange(inX, 0.2f, 0.99f);
        Assert.InRange(outX, -2.99f, 0.2f);
        Assert.InRange(bearingOut.transform.localPosition.y, 2.01f, 2.05f);
        // Screwing in turns forward about x, screwing out backward; a bearing bolt turns about z.
        Assert.True((boltIn.transform.localRotation * new Vector3(0, 1, 0)).z > 0.2f);
        Assert.True((boltOut.transform.localRotation * new Vector3(0, 1, 0)).z < -0.2f);
        Assert.True((bearingOut.transform.localRotation * new Vector3(1, 0, 0)).y < -0.2f);

        // Past a second each stays at its end until the stroke starts again at two.
        Thread.Sleep(1200);
        Host.RunFrame();
        AssertNear(new Vector3(1, 2, 3), boltIn.transform.localPosition);
        AssertNear(new Vector3(-3, 2, 3), boltOut.transform.localPosition);

        manager.StopAnimation(boltOut);
        AssertNear(new Vector3(1, 2, 3), boltOut.transform.localPosition);
        manager.StopAllAnimations();
        AssertNear(new Vector3(0, 2, 3), boltIn.transform.localPosition);
        AssertNear(new Vector3(1, 2, 3), bearingOut.transform.localPosition);
        Thread.Sleep(50);
        Host.RunFrame();
        AssertNear(new Vector3(0, 2, 3), boltIn.transform.localPosition);
    }
}
