/*
 * Drives the native tracking engine from Unity. StartAR runs one-time setup (signature, data paths
 * and the database groups listed by the sibling IDatabaseLoader), then starts the child
 * IDeviceCamera and the tracker. Each native call is made through TelsaVik.Static.NativeMethod on
 * iOS and through NativeMethod elsewhere. SetTrackables fills a dictionary of targets keyed by
 * TrackableId; each frame UpdateTrackerInfo rebuilds a result dictionary from the engine and calls
 * OnTrackSuccess or OnTrackFail on each registered target's handler. StopAR tells each registered
 * target's handler it is lost, stops the camera and clears the init flag, and Destroy then frees
 * the engine.
 */
using System.Text;
using System.Collections.Generic;
using UnityEngine;
using TelsaVik.Shared;

namespace TelsaVik {
    public class IARManager : MonoBehaviour {
        [SerializeField]
        private string registeredAppSignature;

        private Camera mainCamera;
        private IDeviceCamera deviceCamera;
        /// <summary>
        /// Targets to report on, keyed by TrackableId; SetTrackables replaces the content, and a
        /// later target with the same id overwrites an earlier one.
        /// </summary>
        private Dictionary<string, IImageTrackableBehaviour> trackableDic = new Dictionary<string, IImageTrackableBehaviour>();
        /// <summary>
        /// Results of the current frame, keyed by the id read from the engine; cleared at the start
        /// of each UpdateTrackerInfo, so a target not seen this frame has no entry.
        /// </summary>
        private Dictionary<string, Trackable> trackableResult = new Dictionary<string, Trackable>();
        /// <summary>
        /// The engine writes each id here NUL-terminated, so a result is keyed by the id up to its
        /// first NUL byte, not by the padding or leftovers of a longer earlier id.
        /// </summary>
        private byte[] trackableId = new byte[34];
        /// <summary>
        /// Guards Init so that setup runs once per start; StopAR resets it.
        /// </summary>
        private bool initDone = false;

        public string AppSignature {
            get {
                return registeredAppSignature;
            }

            set{ registeredAppSignature = value;}
        }

        protected void StartAR() {
            // Init runs before the camera and tracker start, because it sets the signature, the
            // paths and the groups to load.
            if (false == initDone) {
                Init();
                initDone = true;
            }

            deviceCamera = GetComponentInChildren<IDeviceCamera>();

            if (null != deviceCamera) {
                deviceCamera.StartCamera();
            }

            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                NativeMethod.startTracker ();
            } else {
                TelsaVik.Static.NativeMethod.startTracker ();
            }
        }

        protected void StopAR() {
            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                NativeMethod.stopTracker ();
            } else {
                TelsaVik.Static.NativeMethod.stopTracker ();
            }

            // Cleared here so that a later StartAR runs Init again after the engine was stopped.
            this.initDone = false;

            foreach (KeyValuePair<string, IImageTrackableBehaviour> found in trackableDic) {
                if (null != found.Value && null != found.Value.getTrackableEventHandler ()) {
                    found.Value.getTrackableEventHandler ().OnTrackFail ();
                }
            }

            deviceCamera.StopCamera();
        }

        protected void Destroy() {
            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                NativeMethod.destroy ();
            } else {
                TelsaVik.Static.NativeMethod.destroy ();
            }
        }

        private void Init() {
            InitAppSignatureProperty();
            InitPath ();
            // The IDatabaseLoader must sit on the same GameObject; its database names are added as
            // trackable groups in list order.
            IDatabaseLoader dbLoader = GetComponent<IDatabaseLoader>();

            foreach(string name in dbLoader.DatabaseToActivate){
                if (Application.platform != RuntimePlatform.IPhonePlayer) {
                    NativeMethod.addTrackableGroup (name);
                } else {
                    TelsaVik.Static.NativeMethod.addTrackableGroup (name);
                }
            }
        }

        private void InitAppSignatureProperty() {
            // Editor runs put the engine into editor mode. Desktop players get their app id and
            // signature from SignatureAuthManager, and other platforms pass the serialized
            // signature only when it is non-empty.
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor) {
                NativeMethod.setUnityEditorMode (true);
            }

            if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.OSXPlayer) {
                SignatureAuthManager.getInstance().setAppIdAndSignature();
            } else {
                if(registeredAppSignature.Length > 0) {
                    if (Application.platform != RuntimePlatform.IPhonePlayer) {
                        NativeMethod.setRegisteredAppSignture (registeredAppSignature);
                    } else {
                        TelsaVik.Static.NativeMethod.setRegisteredAppSignture (registeredAppSignature);
                    }
                }
            }


        }

        /// <summary>
        /// Windows reads app data from an TelsaVik folder beside the data folder. Databases come
        /// from StreamingAssets/TelsaVik, except on Android, where dataPath is passed.
        /// </summary>
        private void InitPath() {
            if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
                NativeMethod.setAppDataDirPath (Application.dataPath);
            } else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
                NativeMethod.setAppDataDirPath (Application.dataPath + "/../TelsaVik");
            } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                TelsaVik.Static.NativeMethod.setAppDataDirPath (Application.persistentDataPath);
            }

            if (Application.platform == RuntimePlatform.Android) {
                NativeMethod.setArdbAssetDirPath (Application.dataPath);
            } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                TelsaVik.Static.NativeMethod.setArdbAssetDirPath (Application.streamingAssetsPath + "/" + TelsaVikUtils.GlobalVars.ArdbDirectoryName);
            } else {
                NativeMethod.setArdbAssetDirPath (Application.streamingAssetsPath + "/" + TelsaVikUtils.GlobalVars.ArdbDirectoryName);
            }
        }

        /// <summary>
        /// Each given target is first reset to lost, and RuntimeInit clears its preview mesh,
        /// before it is keyed by its TrackableId.
        /// </summary>
        public void SetTrackables(IImageTrackableBehaviour[] trackables) {
            trackableDic.Clear();
            foreach(IImageTrackableBehaviour trackable in trackables) {
                trackable.getTrackableEventHandler().OnTrackFail();
                trackable.RuntimeInit();
                trackableDic[trackable.TrackableId] = trackable;
            }
        }

        protected void UpdateTrackerInfo() {
            int size = 0;

            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                size = NativeMethod.getTrackableCount ();
            } else {
                size = TelsaVik.Static.NativeMethod.getTrackableCount ();
            }

            trackableResult.Clear();

            for (int i = 0; i < size; i++) {
                // Fresh buffers are used on each pass; the engine fills a 16-float pose and a
                // 2-float size for result i.
                float[] poseMatrix = new float[16];
                float[] size2f = new float[2];

                if (Application.platform != RuntimePlatform.IPhonePlayer) {
                    NativeMethod.getTrackableInfo(i, trackableId, poseMatrix, size2f);
                } else {
                    TelsaVik.Static.NativeMethod.getTrackableInfo(i, trackableId, poseMatrix, size2f);
                }

                // The bytes are decoded with the default encoding and cut at the first NUL; for
                // example, a buffer holding "abc\0" followed by leftover bytes gives "abc".
                string id = System.Text.Encoding.Default.GetString(trackableId).Split('\0')[0];
                // If one id appears twice in a frame, the later result replaces the earlier one.
                trackableResult[id] = new Trackable(id, MatrixUtils.ConvertGLMatrixToUnityMatrix4x4(poseMatrix), new Vector2(size2f[0], size2f[1]));
            }

            // The camera with the main camera tag is looked up once and cached; its transform maps
            // each pose translation into world space.
            if (mainCamera == null) {
                mainCamera = GameObject.FindGameObjectWithTag(TelsaVikUtils.GlobalVars.MainCameraTag).GetComponent<Camera>();
            }

            foreach (KeyValuePair<string, IImageTrackableBehaviour> found in trackableDic) {
                // A target missing from this frame's results gets OnTrackFail, so handlers receive
                // a callback every frame, not only when the state changes.
                if (!trackableResult.ContainsKey(found.Key) || trackableResult[found.Key] == null) {
                    if (null != found.Value && null != found.Value.getTrackableEventHandler ()) {
                        found.Value.getTrackableEventHandler ().OnTrackFail ();
                    }
                } else if(trackableResult.ContainsKey(found.Key) && trackableResult[found.Key] != null) {
                    Trackable trackable = trackableResult[found.Key];

                    if (null != found.Value && null != found.Value.getTrackableEventHandler ()) {
                        // Position is the pose translation moved from camera space to world space
                        // by the main camera's transform. Orientation is taken from the pose
                        // matrix, and size is passed on as read.
                        found.Value.getTrackableEventHandler ().OnTrackSuccess (mainCamera.transform.TransformPoint(MatrixUtils.GetTranslationsFromMatrix(trackable.pose)), MatrixUtils.QuaternionFromMatrix(MatrixUtils.GetUnityPoseMatrix(trackable.pose)), trackable.size);
                    }
                }
            }
        }
    }
}
