/*
 * Plays a named video onto this object's renderer through VideoPlayerNativeMethod, driven from
 * OnRenderObject once Resume(true) is called. Setup spreads over several frames. The first
 * rendered frame creates the texture and opens the video. Later frames wait until the video
 * reports a positive size and then bind the texture, and only after that is a frame updated on
 * each render.
 */
using UnityEngine;
using System;

namespace TelsaVik
{
    public abstract class IVideoPlayerBehaviour : MonoBehaviour
    {
        [SerializeField]
        private String videoName;
        [SerializeField]
        private bool transparent = false;
        [SerializeField]
        private bool continuousPlaying = false;

        /// <summary>
        /// Set by Resume; OnRenderObject returns at once while it is false.
        /// </summary>
        private bool startPlaying = false;
        private bool isInitDone = false;
        private bool isVideoPrepared = false;
        private Texture2D videoTexture = null;

        public string VideoName {
            get{ return videoName; }
            set{ videoName = value; }
        }

        public bool Transparent {
            get{ return transparent; }
            set{ transparent = value; }
        }

        public bool ContinuousPlaying {
            get{ return continuousPlaying; }
            set{ continuousPlaying = value; }
        }

        void Start(){
            Debug.Log ("Start");

            // A missing or empty video name disables the component.
            if (videoName == null || videoName.Length == 0) {
                Debug.Log ("Please set a video url in the Inspector");
                this.enabled = false;
            }
        }

        /// <summary>
        /// Resume(false) pauses when continuousPlaying is set and stops otherwise. A stop clears the
        /// init flags, so a later Resume(true) reopens the video; after a pause it resumes it.
        /// </summary>
        protected void Resume(bool onOff){
            startPlaying = onOff;

            if (false == onOff) {
                if (continuousPlaying) {
                    VideoPlayerNativeMethod.pauseVideo (videoName);
                } else {
                    VideoPlayerNativeMethod.stopVideo (videoName);
                    isInitDone = false;
                    isVideoPrepared = false;
                }
            } else if (isInitDone) {
                VideoPlayerNativeMethod.resumeVideo (videoName);
            }
        }

        void OnRenderObject(){
            if (startPlaying == false) {
                return;
            }

            if (!isInitDone){ 
                InitVideoTexture ();
                VideoPlayerNativeMethod.openVideo (videoName);
                isInitDone = true;
                // Returning here leaves the size queries to a later frame, after openVideo was
                // called.
                return;
            }

            if (!isVideoPrepared) {
                int videoWidth = VideoPlayerNativeMethod.getVideoWidth (videoName);
                int videoHeight = VideoPlayerNativeMethod.getVideoHeight (videoName);

                if (videoWidth > 0 && videoHeight > 0) {
                    VideoPlayerNativeMethod.setVideoTextureId (videoName, videoTexture.GetNativeTextureID());
                    GetComponent<Renderer> ().material.mainTexture = videoTexture;
                    GetComponent<Renderer> ().material.mainTextureScale = new Vector2 (1.0f, 1.0f);
                    // For example, a 1280x720 video gives 0.5625, so the scale becomes (-0.1, 0.1,
                    // 0.05625); the negative x mirrors the plane horizontally.
                    float aspectRatio = (float)videoHeight / videoWidth;
                    transform.localScale = new Vector3 (-0.1f, 0.1f, 0.1f * aspectRatio);
                    isVideoPrepared = true;
                }
                return;
            }

            VideoPlayerNativeMethod.updateVideoFrame (videoName);
            // Unity's cached graphics state is invalidated after the native frame update.
            GL.InvalidateState();
        }

        private void InitVideoTexture(){
            // Created at 0x0; its native id is handed to the player in setVideoTextureId.
            videoTexture = new Texture2D (0, 0, TextureFormat.RGB565, false);
            videoTexture.filterMode = FilterMode.Bilinear;
            videoTexture.wrapMode = TextureWrapMode.Clamp;
        }
    }
}
