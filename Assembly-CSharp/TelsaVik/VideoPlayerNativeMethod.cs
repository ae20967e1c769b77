/*
 * Declares the entry points into the native library named by VideoPlayerShaderLibName for video
 * playback: open, start, pause, resume, stop, per-frame update, size queries and texture binding.
 * Every call takes the video's file name as its only way of saying which video it acts on.
 */
using System;
using System.Runtime.InteropServices;

namespace TelsaVik
{
    internal class VideoPlayerNativeMethod
    {
        [DllImport(TelsaVikUtils.GlobalVars.VideoPlayerShaderLibName)]
        public static extern void openVideo(String fileName);

        [DllImport(TelsaVikUtils.GlobalVars.VideoPlayerShaderLibName)]
        public static extern void startVideo(String fileName);

        /// <summary>
        /// The int texture id is passed alongside the file name of the video it binds to.
        /// </summary>
        [DllImport(TelsaVikUtils.GlobalVars.VideoPlayerShaderLibName)]
        public static extern void setVideoTextureId(String fileName, int textureId);

        /// <summary>
        /// Width and height come back from separate calls, each keyed by the same file name.
        /// </summary>
        [DllImport(TelsaVikUtils.GlobalVars.VideoPlayerShaderLibName)]
        public static extern int getVideoWidth(String fileName);

        [DllImport(TelsaVikUtils.GlobalVars.VideoPlayerShaderLibName)]
        public static extern int getVideoHeight(String fileName);
        
        [DllImport(TelsaVikUtils.GlobalVars.VideoPlayerShaderLibName)]
        public static extern void updateVideoFrame(String fileName);
        
        [DllImport(TelsaVikUtils.GlobalVars.VideoPlayerShaderLibName)]
        public static extern void pauseVideo(String fileName);
        
        [DllImport(TelsaVikUtils.GlobalVars.VideoPlayerShaderLibName)]
        public static extern void resumeVideo(String fileName);
        
        [DllImport(TelsaVikUtils.GlobalVars.VideoPlayerShaderLibName)]
        public static extern void stopVideo(String fileName);
    }
}
