/*
 * Declares the same entry points, with the same signatures, as the shared-library bindings.
 * Callers branch on Application.platform and use this class on iPhone, as GetCameraParameters
 * does, so a change to any signature must be made in both classes.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace TelsaVik.Static
{
	/// <summary>
	/// The same entry points as TelsaVik.Shared, bound through "__Internal" for the iOS build, where
	/// the engine is statically linked.
	/// </summary>
	internal class NativeMethod
	{
		/// <summary>
		/// Shown code only ever calls the shared twin, from SignatureAuthManager on Windows and
		/// macOS.
		/// </summary>
		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void setRegisteredAppSignture(string appSignature);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void setAppDataDirPath(string appDataDirPath);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void setArdbAssetDirPath(string ardbAssetPath);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void addTrackableGroup(string groupName);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void startTracker();

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void stopTracker();

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void destroy();

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern int getTrackableCount();

		/// <summary>
		/// trackableId, pose and size are caller-allocated buffers that the engine fills for the
		/// trackable at the given index.
		/// </summary>
		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void getTrackableInfo(int index, byte[] trackableId, float[] pose, float[] size);

		/// <summary>
		/// GetCameraParameters selects this binding on iPhone and passes a 16-float buffer.
		/// </summary>
		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void getProjectionMatrix(float[] proj);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void updateVideoBackground(int textureId);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void startCamera(int width, int height);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void stopCamera();

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void getCameraPreviewSize(int[] size);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void getVideoFrame(byte[] buf);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void initRendering();

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void updateRendering(int width, int height);

		[DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
		public static extern void stopRendering();

        /// <summary>
        /// The bool is marshalled as a 4-byte integer because no MarshalAs attribute is given.
        /// </summary>
        [DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
        public static extern void setUnityEditorMode(bool editorMode);

        /// <summary>
        /// The pointer must reference arrayLength bytes of unmanaged memory that the caller
        /// allocates and frees.
        /// </summary>
        [DllImport(TelsaVikUtils.GlobalVars.StaticLibName)]
        public static extern void createCurrentAppId(System.IntPtr byteArray, int arrayLength, byte[] createdAppId, int[] appIdLength);
	}
}
