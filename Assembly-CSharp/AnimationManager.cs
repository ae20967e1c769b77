/*
 * Runs simple rotate-and-slide animations on scene objects. StartAnimation works out an object's
 * start and end local positions from its animation type, stores them in a RunningAnimation and
 * puts the object at the start. Each frame, Update advances every stored entry against one
 * wall-clock time from GetTime: the object turns by the time elapsed and moves along its
 * start-to-end path. StopAnimation and StopAllAnimations put objects back at their start positions
 * and drop their entries.
 */
using System.Linq;

using UnityEngine;
using System.Collections.Generic;
using System;


public class AnimationManager : MonoBehaviour
{
    /// <summary>
    /// Entries are kept in the order they were started. Calling StartAnimation again for an object
    /// already in the list adds a second entry, and both entries then turn and move it every frame.
    /// </summary>
    private List<RunningAnimation> runningAnimations = new List<RunningAnimation>();

    /// <summary>
    /// Holds per-object state: endpoints fixed when the animation starts, plus the time of the last
    /// Update, so each call rotates only by the time passed since the previous one.
    /// </summary>
    class RunningAnimation
    {
        public GameObject obj;
        public Vector3 initialPosition;
        public Vector3 endPosition;
        public Vector3 center;
        public double startTime;
        public AnimationTypes animationType;
        /// <summary>
        /// Zero until the first Update, which then measures from startTime instead.
        /// </summary>
        private double previousTime;

        public void Stop()
        {
            // Only position is restored; any rotation built up by Update stays as it is.
            obj.transform.localPosition = initialPosition;
        }

        public void Update(double time)
        {
            // Because timePerRotation is 1 s, rotationAmount is in degrees per second and t counts
            // seconds.
            double timePerRotation = 1.0;
            double rotationAmount;
            double step;

            if (animationType == AnimationTypes.ScrewoutSmallBoltandKey || animationType == AnimationTypes.ScrewinSmallBoltandKey || animationType == AnimationTypes.ScrewoutSmallBearingBoltandKey || animationType == AnimationTypes.ScrewinSmallBearingBoltandKey)
            {
                // Small bolts and small bearing bolts turn at 90°/s, the measurement bar does not
                // turn, and every other type turns at 180°/s.
                rotationAmount = 90.0 / timePerRotation;
            }
            else if (animationType == AnimationTypes.MeasurementBar)
            {
                rotationAmount = 0.0;
            }
            else
            {
                rotationAmount = 180.0 / timePerRotation;
            }

            double t = (time - startTime) / timePerRotation;
            // Wraps t into [0, 2), so position runs from start to end in one second and stays at end
            // in the next before jumping back. At 2.5 s, t = 0.5.
            t -= Math.Floor(t / 2.0) * 2.0;

            if (animationType == AnimationTypes.ScrewoutSmallBoltandKey || animationType == AnimationTypes.ScrewoutBigBoltandKey || animationType == AnimationTypes.ScrewoutSmallBearingBoltandKey)
            {
                // Screw-out types turn the opposite way.
                rotationAmount = -rotationAmount;
            }

            if (previousTime == 0.0)
            {
                // On the first frame, rotate for the whole time since StartAnimation.
                step = (time - startTime) * rotationAmount;
            }
            else
            {
                // For example, at 60 frames per second a big bolt turns 180 × 1/60 = 3° per frame.
                step = (time - previousTime) * rotationAmount;
            }
            previousTime = time;

            if (animationType == AnimationTypes.ScrewoutSmallBearingBoltandKey || animationType == AnimationTypes.ScrewinSmallBearingBoltandKey)
            {
                // Bearing bolts spin about their local z axis, and the others about local x.
                obj.transform.Rotate(0.0f, 0.0f, (float)step, Space.Self);
            }
            else
            {         
                obj.transform.Rotate((float)step, 0.0f, 0.0f, Space.Self);
            }
            // Clamped at 1: from t = 1 on the object sits at endPosition.
            obj.transform.localPosition = initialPosition + (endPosition - initialPosition) * (float)Math.Min(t, 1.0);
        }
    }

    void Start()
    {

    }

    private void Update()
    {
        // One timestamp per frame, so every entry is advanced against the same time.
        double time = GetTime();
        foreach (RunningAnimation animation in runningAnimations)
        {
            animation.Update(time);
        }
    }

    public void StartAnimation(GameObject obj, AnimationTypes animationType)
    {
        Vector3 initialPosition = new Vector3();
        Vector3 endPosition = new Vector3();
        // Distances are in local units. Screw-in types start offset from the current position and
        // travel back to it, and screw-out types start there and travel away. For a big bolt
        // screwed in at (0,0,0), the path runs from (-4,0,0) to (0,0,0).
        float bigBoltTravel = 4.0f;
        float smallBoltTravel = 1.0f;
        float bearingBoltOutTravel = 0.05f;
        float bearingBoltInTravel = 0.02f;
        float measurementBarOffset = 0.04f;

        switch (animationType)
        {
            case AnimationTypes.ScrewinBigBoltandKey:
                initialPosition = obj.transform.localPosition + new Vector3(-bigBoltTravel, -0.0f, -0.0f);
                endPosition = obj.transform.localPosition;
                break;
            case AnimationTypes.ScrewinSmallBoltandKey:
                initialPosition = obj.transform.localPosition + new Vector3(-smallBoltTravel, -0.0f, -0.0f);
                endPosition = obj.transform.localPosition;
                break;
            case AnimationTypes.ScrewinSmallBearingBoltandKey:
                initialPosition = obj.transform.localPosition + new Vector3(0.0f, bearingBoltInTravel, 0.0f);
                endPosition = obj.transform.localPosition;
                break;
            case AnimationTypes.ScrewoutBigBoltandKey:
                initialPosition = obj.transform.localPosition;
                endPosition = obj.transform.localPosition + new Vector3(-bigBoltTravel, -0.0f, -0.0f);
                break;
            case AnimationTypes.ScrewoutSmallBoltandKey:
                initialPosition = obj.transform.localPosition;
                endPosition = obj.transform.localPosition + new Vector3(-smallBoltTravel, -0.0f, -0.0f);
                break;
            case AnimationTypes.ScrewoutSmallBearingBoltandKey:
                initialPosition = obj.transform.localPosition;
                endPosition = obj.transform.localPosition + new Vector3(0.0f, bearingBoltOutTravel, 0.0f);
                break;
            case AnimationTypes.MeasurementBar:
                // Both ends sit behind the current position on z: from z = 0 the bar runs from
                // -0.04 to -0.02.
                initialPosition = obj.transform.localPosition + new Vector3(0.0f, 0.0f, -measurementBarOffset);
                endPosition = obj.transform.localPosition + new Vector3(0.0f, 0.0f, -measurementBarOffset + 0.02f);
                break;
        }

        // A type not listed in the switch leaves both positions at zero, so the object is placed
        // at its parent's origin.
        runningAnimations.Add(new RunningAnimation
        {
            obj = obj,
            animationType = animationType,
            startTime = GetTime(),
            initialPosition = initialPosition,
            endPosition = endPosition
        });

        // The object is placed at the start immediately, so it does not stay where it was until
        // the next Update.
        obj.transform.localPosition = initialPosition;
    }

    public void StopAnimation(GameObject obj)
    {
        // Stop runs while the entries are still listed, and removal waits until after the loop so
        // the list is not changed during the foreach.
        foreach (var animation in runningAnimations.Where(a => a.obj == obj))
        {
            animation.Stop();
        }
        runningAnimations.RemoveAll(a => a.obj == obj);
    }

    public void StopAllAnimations()
    {
        foreach (var animation in runningAnimations)
        {
            animation.Stop();
        }
        runningAnimations.Clear();
    }

    /// <summary>
    /// Converts DateTime ticks (100 ns each, hence × 1e-7) to seconds. This is UTC wall-clock time,
    /// so Unity's time scale does not affect it.
    /// </summary>
    static public double GetTime()
    {
        return DateTime.UtcNow.Ticks * 1.0e-7;
    }
}
