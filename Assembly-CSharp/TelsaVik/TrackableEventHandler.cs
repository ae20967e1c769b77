using UnityEngine;

namespace TelsaVik
{
    /// <summary>
    /// Sits on an image target beside its IImageTrackableBehaviour. A found target is put at the
    /// tracked position and orientation and the renderers below it are shown; a lost one hides
    /// them. Renderers are hidden, not objects, so scripts still find the objects by name and keep
    /// setting them active or inactive.
    /// </summary>
    public class TrackableEventHandler : ITrackableEventHandler
    {
        /// <summary>
        /// Registers in Awake, so the handler is in place before ARManager's Start hands the
        /// targets to the tracker.
        /// </summary>
        void Awake ()
        {
            GetComponent<IImageTrackableBehaviour> ().RegisterTrackableEventHandler (this);
        }

        public override void OnTrackSuccess (Vector3 position, Quaternion orientation, Vector2 size)
        {
            transform.position = position;
            transform.rotation = orientation;
            ShowRenderers (true);
        }

        public override void OnTrackFail ()
        {
            ShowRenderers (false);
        }

        private void ShowRenderers (bool show)
        {
            foreach (Renderer renderer in GetComponentsInChildren<Renderer> (true)) {
                renderer.enabled = show;
            }
        }
    }
}
