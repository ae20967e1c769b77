// Stand-in for the Unity engine, which cannot run here: camera, textures, materials and meshes keep
// what they are given. There is no renderer: nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Matrix4x4 projectionMatrix { get; set; }

        public float farClipPlane { get; set; } = 1000f;

        public float aspect
        {
            get { return (float)Screen.width / Screen.height; }
        }
    }

    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4,
        RGB565 = 7
    }

    public enum FilterMode
    {
        Bilinear = 1
    }

    public enum TextureWrapMode
    {
        Clamp = 1
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        private static int lastNativeId;
        private readonly int nativeId = ++lastNativeId;
        private Color[] pixels;

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
        {
        }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            pixels = new Color[width * height];
        }

        public int width { get; }
        public int height { get; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }

        /// <summary>
        /// Nothing decodes the image here: the texture keeps its size and pixels.
        /// </summary>
        public bool LoadImage(byte[] data)
        {
            // Any non-empty array gives true here, but Unity returns false for data that is not a
            // PNG or JPG image.
            return data != null && data.Length > 0;
        }

        public void SetPixels(Color[] colors)
        {
            pixels = (Color[])colors.Clone();
        }

        public Color GetPixel(int x, int y)
        {
            // Coordinates out of range throw here, but Unity clamps or repeats them by the wrap
            // mode.
            return pixels[y * width + x];
        }

        public void Apply()
        {
        }

        public int GetNativeTextureID()
        {
            return nativeId;
        }
    }

    public class Shader : Object
    {
        public static Shader Find(string name)
        {
            // Any name gives a new shader here, but Unity returns null for a shader it cannot
            // find.
            return new Shader { name = name };
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

        public Material(Shader shader)
        {
            this.shader = shader;
        }

        public Material(Material source)
        {
            if (source != null)
            {
                shader = source.shader;
                textures = new Dictionary<string, Texture>(source.textures);
                mainTextureScale = source.mainTextureScale;
            }
        }

        public Shader shader { get; }

        public Vector2 mainTextureScale { get; set; } = new Vector2(1, 1);

        public Texture mainTexture
        {
            get
            {
                Texture texture;
                return textures.TryGetValue("_MainTex", out texture) ? texture : null;
            }
            set { textures["_MainTex"] = value; }
        }

        public void SetTexture(string name, Texture value)
        {
            textures[name] = value;
        }
    }

    public class Mesh : Object
    {
        /// <summary>
        /// The getter gives back the stored array itself, so changing its elements changes every
        /// mesh that shares it, but Unity returns a copy.
        /// </summary>
        public Vector3[] vertices { get; set; }
        public int[] triangles { get; set; }
        public Vector2[] uv { get; set; }

        public void RecalculateNormals()
        {
        }

        public void RecalculateBounds()
        {
        }
    }

    public class MeshFilter : Component
    {
        private bool meshIsOwn;

        public Mesh sharedMesh { get; set; }

        /// <summary>
        /// The first access gives this filter its own copy of the shared mesh.
        /// </summary>
        public Mesh mesh
        {
            get
            {
                if (!meshIsOwn)
                {
                    Mesh shared = sharedMesh;
                    sharedMesh = shared == null ? new Mesh() : new Mesh { name = shared.name, vertices = shared.vertices, triangles = shared.triangles, uv = shared.uv };
                    meshIsOwn = true;
                }
                return sharedMesh;
            }
        }
    }

    public class Renderer : Component
    {
        private bool materialIsOwn;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial { get; set; }

        public Rendering.ShadowCastingMode shadowCastingMode { get; set; }

        public bool receiveShadows { get; set; } = true;

        /// <summary>
        /// The first access gives this renderer its own copy of the shared material.
        /// </summary>
        public Material material
        {
            get
            {
                if (!materialIsOwn)
                {
                    sharedMaterial = new Material(sharedMaterial);
                    materialIsOwn = true;
                }
                return sharedMaterial;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public static class GL
    {
        /// <summary>
        /// Nothing caches render state here.
        /// </summary>
        public static void InvalidateState()
        {
        }
    }
}

namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode
    {
        Off = 0
    }
}
