/*
 * Receives tracking results from IARManager: OnTrackSuccess gives world position, orientation and
 * size, and OnTrackFail reports a lost target.
 */
using UnityEngine;

namespace TelsaVik
{
    public abstract class ITrackableEventHandler : MonoBehaviour
    {
        public abstract void OnTrackSuccess (Vector3 position, Quaternion orientation, Vector2 size);

        public abstract void OnTrackFail ();
    }
}
