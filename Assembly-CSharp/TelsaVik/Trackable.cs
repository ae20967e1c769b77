using UnityEngine;

namespace TelsaVik
{
    /// <summary>
    /// One tracking result of a frame: the target's id, its pose and its size.
    /// </summary>
    public class Trackable
    {
        public string id;
        public Matrix4x4 pose;
        public Vector2 size;

        public Trackable(string id, Matrix4x4 pose, Vector2 size)
        {
            this.id = id;
            this.pose = pose;
            this.size = size;
        }
    }
}
