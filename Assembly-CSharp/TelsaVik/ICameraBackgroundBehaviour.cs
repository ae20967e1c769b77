/*
 * Draws the live camera image on a quad in front of the AR camera. IDeviceCamera calls
 * UpdateVideoBackground every frame. It asks the engine for the preview size and skips the whole
 * frame until both sides are positive, then builds the texture and quad once. On Windows and macOS
 * each frame is copied into a byte buffer and converted pixel by pixel into the texture; on other
 * platforms the texture's native id is passed to updateVideoBackground. The engine then renders
 * for the current screen size, and the quad is scaled and placed near the far clip plane.
 */
using UnityEngine;
using TelsaVik;
using TelsaVik.Shared;

namespace TelsaVik
{
    public class ICameraBackgroundBehaviour : MonoBehaviour
    {
        /// <summary>
        /// Created on the first frame that has a valid preview size, and reused after that.
        /// </summary>
        private Texture2D cameraTexture = null;

        /// <summary>
        /// Width is stored at index 0 and height at index 1, refilled by getCameraPreviewSize each
        /// frame; both stay zero until the engine reports a size.
        /// </summary>
        private int[] deviceCameraSize = new int[2];

        /// <summary>
        /// Three bytes per pixel (width*height*3), used only on Windows and macOS.
        /// </summary>
        private byte[] cameraFrameBuf = null;

        /// <summary>
        /// One Color per pixel, reused across frames so that no array is allocated per frame.
        /// </summary>
        private Color[] textureColor = null;

        private Color basicColor = new Color (0f, 0f, 0f);

        void Start()
        {
            // Orientation is fixed to landscape-left before rendering is set up.
            Screen.orientation = ScreenOrientation.LandscapeLeft;

            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                NativeMethod.initRendering ();
            } else {
                TelsaVik.Static.NativeMethod.initRendering ();
            }
        }

        public void UpdateVideoBackground(Camera _camera)
        {
            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                NativeMethod.getCameraPreviewSize (this.deviceCameraSize);
            } else {
                TelsaVik.Static.NativeMethod.getCameraPreviewSize (this.deviceCameraSize);
            }

            // Both sides must be positive; until then the method returns before any rendering or
            // placement.
            if (isCameraSizeAquired ()) {
                if (cameraTexture == null) {
                    CreateCameraBackgroundPlane ();
                }
            } else {
                return;
            }
 
            if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
                InitCameraTextureBufferIfNeeded ();
                NativeMethod.getVideoFrame (cameraFrameBuf);
                // Windows passes false, so bytes are read in BGR order; macOS passes true for RGB
                // order.
                UpdateCameraTextureBuffer (false);
            } else if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
                InitCameraTextureBufferIfNeeded ();
                NativeMethod.getVideoFrame (cameraFrameBuf);
                UpdateCameraTextureBuffer (true);
            } else if (Application.platform == RuntimePlatform.IPhonePlayer) {
                TelsaVik.Static.NativeMethod.updateVideoBackground(cameraTexture.GetNativeTextureID ());
            } else {
                NativeMethod.updateVideoBackground (cameraTexture.GetNativeTextureID ());
            }

            if (Application.platform != RuntimePlatform.IPhonePlayer) {
                NativeMethod.updateRendering (Screen.width, Screen.height);
            } else {
                TelsaVik.Static.NativeMethod.updateRendering (Screen.width, Screen.height);
            }

            ReTransformByProjectionMatrix (_camera);
        }

        private void CreateCameraBackgroundPlane()
        {
            // Android gets an RGBA32 texture, and every other platform gets RGB24.
            if (Application.platform != RuntimePlatform.Android) {
                cameraTexture = new Texture2D (this.deviceCameraSize [0], this.deviceCameraSize [1], TextureFormat.RGB24, false);
            } else {
                cameraTexture = new Texture2D (this.deviceCameraSize [0], this.deviceCameraSize [1], TextureFormat.RGBA32, false);
            }

            // The material is copied before the texture is assigned, so other renderers that share
            // the original material keep their texture.
            GetComponent<Renderer> ().sharedMaterial = new Material (GetComponent<Renderer> ().sharedMaterial);
            GetComponent<Renderer> ().sharedMaterial.mainTexture = cameraTexture;

            Mesh mesh = new Mesh ();
            mesh.name = "Background Plane";

            // A unit quad centered at the origin in the XY plane; ReTransformByProjectionMatrix
            // sizes it later through the transform's scale.
            mesh.vertices = new Vector3[] {
                new Vector3 (-1.0f, -1.0f) * 0.5f,
                new Vector3 (-1.0f, 1.0f) * 0.5f,
                new Vector3 (1.0f, -1.0f) * 0.5f,
                new Vector3 (1.0f, 1.0f) * 0.5f
            };

            MeshFilter meshFilter = gameObject.GetComponent<MeshFilter> ();

            if (meshFilter == null) {
                meshFilter = gameObject.AddComponent<MeshFilter> ();
            }

            MeshRenderer meshRenderer = gameObject.GetComponent<MeshRenderer> ();
            meshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
            meshRenderer.receiveShadows = false;

            mesh.triangles = new int[] { 0, 1, 2, 2, 1, 3 };

            // V is 1 at the bottom vertices and 0 at the top ones, which flips the image
            // vertically on the quad.
            mesh.uv = new Vector2[] {
                new Vector2 (0.0f, 1.0f),
                new Vector2 (0.0f, 0.0f),
                new Vector2 (1.0f, 1.0f),
                new Vector2 (1.0f, 0.0f)
            };

            mesh.RecalculateNormals ();
            mesh.RecalculateBounds ();

            meshFilter.sharedMesh = mesh;
        }

        private void ReTransformByProjectionMatrix(Camera _camera)
        {
            // Screen-to-preview ratio on each axis; for example, a 1920x1080 screen with a 640x480
            // preview gives 3.0 and 2.25.
            float widthRatio = (float)Screen.width / deviceCameraSize [0];
            float heightRatio = (float)Screen.height / deviceCameraSize [1];

            // The plane sits at 90% of the far clip distance, which keeps it inside the frustum.
            float cameraDistance = _camera.farClipPlane * 0.9f;
            // Screen height over width; when the camera aspect equals width over height,
            // multiplying by it gives 1, and realPlaneHeight equals cameraDistance.
            float heightRatioPerDistance = (1.0f / Screen.width) * Screen.height;
            float realPlaneHeight = heightRatioPerDistance * cameraDistance * _camera.aspect;
            float planeRatioPerDistance = realPlaneHeight / Screen.width;
            float planeRatio = planeRatioPerDistance * (widthRatio / heightRatio);

            // heightRatio*planeRatio reduces to widthRatio*planeRatioPerDistance, so both branches
            // give the same scale. With 3.0 and 2.25, the 640x480 preview becomes 1920 by 1440
            // times the per-pixel plane size: it matches the screen width, keeps 4:3, and reaches
            // past the 1080-pixel height.
            if (widthRatio > heightRatio) {
                transform.localScale = new Vector3 (widthRatio * deviceCameraSize [0] * planeRatioPerDistance, widthRatio * deviceCameraSize [1] * planeRatioPerDistance, 0.1f);
                transform.localPosition = new Vector3 (0.0f, 0.0f, cameraDistance);
            } else {
                transform.localScale = new Vector3 (heightRatio * deviceCameraSize [0] * planeRatio, heightRatio * deviceCameraSize [1] * planeRatio, 0.1f);
                transform.localPosition = new Vector3 (0.0f, 0.0f, cameraDistance);
            }
        }

        private void InitCameraTextureBufferIfNeeded()
        {
            if (cameraFrameBuf == null) {
                // Sized at three bytes per pixel; for example, 640x480 gives 921,600 bytes.
                cameraFrameBuf = new byte[this.deviceCameraSize [0] * this.deviceCameraSize [1] * 3];
            }

            // Filled with black and uploaded once, so the texture shows black until the first
            // frame is copied.
            if (textureColor == null) {
                textureColor = new Color[this.deviceCameraSize [0] * this.deviceCameraSize [1]];

                for (int i = 0; i < textureColor.Length; ++i) {
                    textureColor [i] = basicColor;
                }

                cameraTexture.SetPixels (textureColor);
                cameraTexture.Apply ();
            }
        }

        private void UpdateCameraTextureBuffer(bool isRGB)
        {
            int redOffset = 0;
            int greenOffset = 1;
            int blueOffset = 2;

            // false means BGR byte order, with red read from offset 2 and blue from offset 0.
            if (isRGB == false) {
                redOffset = 2;
                blueOffset = 0;
            }

            // Row i and column k map to pixel width*i+k and to bytes starting at (width*i+k)*3;
            // for example, width 640, row 1, column 2 gives pixel 642 and bytes 1926 to 1928.
            for (int i = 0; i < deviceCameraSize [1]; ++i) {
                for (int k = 0; k < deviceCameraSize [0]; ++k) {
                    textureColor [deviceCameraSize [0] * i + k].r = cameraFrameBuf [deviceCameraSize [0] * i * 3 + k * 3 + redOffset] / 255.0f;
                    textureColor [deviceCameraSize [0] * i + k].g = cameraFrameBuf [deviceCameraSize [0] * i * 3 + k * 3 + greenOffset] / 255.0f;
                    textureColor [deviceCameraSize [0] * i + k].b = cameraFrameBuf [deviceCameraSize [0] * i * 3 + k * 3 + blueOffset] / 255.0f;
                }
            }       

            // Apply uploads the whole texture again every frame.
            cameraTexture.SetPixels (textureColor);
            cameraTexture.Apply ();
        }

        private bool isCameraSizeAquired()
        {
            if (deviceCameraSize [0] > 0 && deviceCameraSize [1] > 0) {
                return true;
            } else {
                return false;
            }
        }
    }
}
