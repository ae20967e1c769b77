/*
 * Helpers shared across the TelsaVik scripts. They list the .db files shipped under
 * StreamingAssets and fetch the engine's projection matrix as a Unity Matrix4x4 from the binding
 * that matches the platform. They also hold string constants for native library names, material
 * and texture paths, the database folder and a camera tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace TelsaVik
{
    public class TelsaVikUtils
    {
        public static List<string> GetDBFileList()
        {
            List<string> fileList = new List<string>();

            // Only the top level of the folder is listed, and GetFiles throws if the folder does
            // not exist.
            var filePaths = Directory.GetFiles(Application.streamingAssetsPath + "/" + GlobalVars.ArdbDirectoryName);
            foreach (var filePath in filePaths)
            {
                // The comparison is ordinal and case-sensitive, so a file ending in ".DB" is
                // skipped.
                if (Path.GetExtension(filePath).Equals(".db"))
                {
                    // This keeps the part after the last slash or backslash, so
                    // ".../TelsaVik/marker.db" becomes "marker.db". With no separator, -1 + 1
                    // gives 0 and the whole string is kept.
                    var delimIndex = filePath.LastIndexOfAny(new char[] { '/', '\\' }) + 1;
                    var fileName = filePath.Substring(delimIndex);
                    fileList.Add(fileName);
                }
            }

            return fileList;
        }

        public static Matrix4x4 GetCameraParameters()
        {
            var nativeProjectionMatrix = new float[16];

            // iPhone uses the statically linked bindings, and every other platform uses the shared
            // library.
            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                Static.NativeMethod.getProjectionMatrix(nativeProjectionMatrix);
            }
            else
            {
                Shared.NativeMethod.getProjectionMatrix(nativeProjectionMatrix);
            }

            return MatrixUtils.ConvertGLProjectionToUnityProjection(nativeProjectionMatrix);
        }

        public struct GlobalVars
        {
            /// <summary>
            /// "__Internal" tells the runtime to resolve symbols within the running executable
            /// itself.
            /// </summary>
            public const string StaticLibName = "__Internal";
            public const string EngineSharedLibName = "TelsaVik";
            public const string VideoPlayerShaderLibName = "VideoPlayer";
            public const string TargetTexturePath = "Assets/Editor/TelsaVik/Textures";
            public const string ImageTargetMaterialPath = "Material/ImageTarget";
            public const string VideoBackgroundMaterialPath = "Material/VideoBackgroundMaterial";
            public const string TelsaVikLogoMaterialPath = "Material/TelsaVikLogo";
            public const string VideoMaterialPath = "Material/VideoMaterial";
            public const string AlphaVideoMaterialPath = "Material/AlphaVideoMaterial";
            public const string ArdbDirectoryName = "TelsaVik";
            public const string DefaultNoneMessage = "--- None ---";
            public const string MainCameraTag = "MainCamera";
        }
    }
}
