using System;
using UnityEngine;

namespace TelsaVik
{
    /// <summary>
    /// Turns the engine's matrices into Unity's. The engine hands 16 floats in GL's column-major
    /// order, so row r, column c is at index c*4+r. A pose is in GL camera space: the camera looks
    /// down -Z and a target lies in its own XY plane with +Z its face. In Unity the camera looks
    /// down +Z and an image target lies in its XZ plane with +Y its face.
    /// </summary>
    public class MatrixUtils
    {
        public static Matrix4x4 ConvertGLMatrixToUnityMatrix4x4(float[] glMatrix)
        {
            Matrix4x4 matrix = new Matrix4x4();

            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                {
                    matrix[row, column] = glMatrix[column * 4 + row];
                }
            }

            return matrix;
        }

        /// <summary>
        /// Unity's camera.projectionMatrix keeps GL's convention, so only the layout changes.
        /// </summary>
        public static Matrix4x4 ConvertGLProjectionToUnityProjection(float[] glProjection)
        {
            return ConvertGLMatrixToUnityMatrix4x4(glProjection);
        }

        /// <summary>
        /// The pose in Unity's camera space: the camera's Z is flipped, and the target's Y and Z
        /// axes swap, so the target's face becomes its +Y. For example, a target 0.5 in front of
        /// the camera at GL (0, 0, -0.5) comes to (0, 0, 0.5).
        /// </summary>
        public static Matrix4x4 GetUnityPoseMatrix(Matrix4x4 glPose)
        {
            Matrix4x4 matrix = new Matrix4x4();
            int[] glColumn = new int[] { 0, 2, 1, 3 };

            for (int row = 0; row < 4; row++)
            {
                for (int column = 0; column < 4; column++)
                {
                    matrix[row, column] = (row == 2 ? -1.0f : 1.0f) * glPose[row, glColumn[column]];
                }
            }

            return matrix;
        }

        /// <summary>
        /// The target's position in Unity's camera space.
        /// </summary>
        public static Vector3 GetTranslationsFromMatrix(Matrix4x4 glPose)
        {
            Matrix4x4 unityPose = GetUnityPoseMatrix(glPose);
            return new Vector3(unityPose[0, 3], unityPose[1, 3], unityPose[2, 3]);
        }

        /// <summary>
        /// The rotation held in the upper 3x3 of the matrix, taken from its largest diagonal term
        /// so that it stays exact near half turns.
        /// </summary>
        public static Quaternion QuaternionFromMatrix(Matrix4x4 m)
        {
            float trace = m[0, 0] + m[1, 1] + m[2, 2];
            float s;

            if (trace > 0)
            {
                s = (float)Math.Sqrt(trace + 1.0f) * 2.0f;
                return new Quaternion((m[2, 1] - m[1, 2]) / s, (m[0, 2] - m[2, 0]) / s, (m[1, 0] - m[0, 1]) / s, 0.25f * s);
            }
            else if (m[0, 0] > m[1, 1] && m[0, 0] > m[2, 2])
            {
                s = (float)Math.Sqrt(1.0f + m[0, 0] - m[1, 1] - m[2, 2]) * 2.0f;
                return new Quaternion(0.25f * s, (m[0, 1] + m[1, 0]) / s, (m[0, 2] + m[2, 0]) / s, (m[2, 1] - m[1, 2]) / s);
            }
            else if (m[1, 1] > m[2, 2])
            {
                s = (float)Math.Sqrt(1.0f + m[1, 1] - m[0, 0] - m[2, 2]) * 2.0f;
                return new Quaternion((m[0, 1] + m[1, 0]) / s, 0.25f * s, (m[1, 2] + m[2, 1]) / s, (m[0, 2] - m[2, 0]) / s);
            }
            else
            {
                s = (float)Math.Sqrt(1.0f + m[2, 2] - m[0, 0] - m[1, 1]) * 2.0f;
                return new Quaternion((m[0, 2] + m[2, 0]) / s, (m[1, 2] + m[2, 1]) / s, 0.25f * s, (m[1, 0] - m[0, 1]) / s);
            }
        }
    }
}
