/*
 * Declares the P/Invoke entry points into the engine library named by EngineSharedLibName. They
 * cover the app id and signature, data and asset paths, trackable groups, tracker and camera
 * control, rendering, and per-frame queries. Array parameters are buffers the caller allocates and
 * reads back after the call, so their lengths must match what the engine writes: for example,
 * GetCameraParameters passes 16 floats to getProjectionMatrix. Each signature must match both the
 * exported native function and its twin in the static bindings.
 */
using System;
using System.Runtime.InteropServices;

namespace TelsaVik.Shared
{
    /// <summary>
    /// Bindings to the engine loaded as a shared library on non-iOS platforms. Every method is
    /// mirrored in TelsaVik.Static, and callers pick one by platform.
    /// </summary>
    internal class NativeMethod
    {
        /// <summary>
        /// SignatureAuthManager calls this with the AppSignature text from its XML file, and only
        /// when that text is non-empty.
        /// </summary>
        [DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void setRegisteredAppSignture(string appSignature);

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void setAppDataDirPath(string appDataDirPath);

        [DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void setArdbAssetDirPath(string ardbAssetPath);

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void addTrackableGroup(string groupName);

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void startTracker();

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void stopTracker();

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void destroy();

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern int getTrackableCount();

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void getTrackableInfo(int index, byte[] trackableId, float[] pose, float[] size);

		/// <summary>
		/// The caller reads back 16 floats, which are converted from an OpenGL-style projection
		/// into a Unity matrix.
		/// </summary>
		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void getProjectionMatrix(float[] proj);

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void updateVideoBackground(int textureId);

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void startCamera(int width, int height);

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void stopCamera();

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void getCameraPreviewSize(int[] size);

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void getVideoFrame(byte[] buf);

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void initRendering();

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void updateRendering(int width, int height);

		[DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void stopRendering();

        /// <summary>
        /// With no MarshalAs attribute, the bool crosses to native code as a 4-byte integer.
        /// </summary>
        [DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void setUnityEditorMode(bool editorMode);

        /// <summary>
        /// The pointer must address arrayLength bytes of unmanaged memory. The one caller passes a
        /// 128-byte zeroed buffer for the id and a one-element array that receives the id's length.
        /// </summary>
        [DllImport(TelsaVikUtils.GlobalVars.EngineSharedLibName)]
        public static extern void createCurrentAppId(System.IntPtr byteArray, int arrayLength, byte[] createdAppId, int[] appIdLength);
    }
}
