using UnityEngine;

namespace TelsaVik {
    /// <summary>
    /// The scene's AR manager. When the scene starts it starts the camera and tracker and hands
    /// them the scene's image targets, whose handlers have registered by then. Every frame it turns
    /// the tracker's results into callbacks, and when the scene ends it stops and frees the engine.
    /// </summary>
    public class ARManager : IARManager {
        void Start() {
            StartAR();
            SetTrackables(FindObjectsOfType<IImageTrackableBehaviour>());
        }

        void Update() {
            UpdateTrackerInfo();
        }

        void OnDestroy() {
            StopAR();
            Destroy();
        }
    }
}
