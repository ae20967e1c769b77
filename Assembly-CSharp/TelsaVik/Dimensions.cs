/*
 * Holds an immutable integer width and height set once by the constructor; ToString formats them,
 * for example, as "width:640, height:480".
 */
namespace TelsaVik
{
    public class Dimensions
    {
        private readonly int width;
        private readonly int height;

        public Dimensions(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public int Width
        {
            get
            {
                return width;
            }
        }

        public int Height
        {
            get
            {
                return height;
            }
        }

        public override string ToString()
        {
            return string.Format("width:{0}, height:{1}", Width, Height);
        }
    }
}
