/*
 * Writes matrices to the Unity console for debugging: a Matrix4x4 as four bracketed rows, and a
 * float array as one log entry per element.
 */
using UnityEngine;
using TelsaVik;


namespace TelsaVik
{
    internal class LogUtils
    {

        public static void LogPrint(Matrix4x4 matrix)
        {
            for (int i = 0; i < 4; i++)
            {
                Debug.Log("[" + matrix[i, 0] + "," + matrix[i, 1] + "," + matrix[i, 2] + "," + matrix[i, 3] + "]");
            }
        }

        public static void LogPrint(float[] matrix)
        {
            for (int i = 0; i < matrix.Length; i++)
            {
                // An empty entry comes before every fourth element, so 16 values appear as four
                // groups.
                if (i % 4 == 0)
                {
                    Debug.Log("\n");
                }

                Debug.Log(matrix[i] + " ");
            }
        }
    }
}
