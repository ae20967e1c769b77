/*
 * Component on the AR camera. Each frame it sets the camera's projection matrix from
 * TelsaVikUtils.GetCameraParameters and passes this camera to the child
 * ICameraBackgroundBehaviour. IARManager calls StartCamera, which sends the screen size to the
 * engine, and StopCamera.
 */
using UnityEngine;
using TelsaVik;
using TelsaVik.Shared;

namespace TelsaVik {
    public class IDeviceCamera : MonoBehaviour {
        private Camera mainCamera;
        private ICameraBackgroundBehaviour cameraBackground;

        void Start() {
            mainCamera = GetComponent<Camera>();
            cameraBackground = GetComponentInChildren<ICameraBackgroundBehaviour>();
        }

        void Update() {
            // The background is looked up again each frame until it is found, so one added after
            // Start is still used.
            if (cameraBackground == null) {
                cameraBackground = GetComponentInChildren<ICameraBackgroundBehaviour>();
            }

            //unity camera config.
            mainCamera.projectionMatrix = TelsaVikUtils.GetCameraParameters();

            if (cameraBackground != null) {
                cameraBackground.UpdateVideoBackground(mainCamera);
            }
        }

        public void StartCamera() {
            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                NativeMethod.startCamera (Screen.width, Screen.height);
            } else {
                TelsaVik.Static.NativeMethod.startCamera (Screen.width, Screen.height);
            }
        }

        public void StopCamera() {
            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                NativeMethod.stopCamera ();
            } else {
                TelsaVik.Static.NativeMethod.stopCamera ();
            }
        }
    }
}
