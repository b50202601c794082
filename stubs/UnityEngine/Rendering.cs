// Stand-in for the Unity engine: textures, sprites, renderers, materials, GUI elements and the camera.
// Nothing is drawn; these hold what the scripts set and read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        /// <summary>
        /// Unity's Sprite has no public constructor and is made with Sprite.Create; here it is
        /// built straight from a texture and takes the texture's name.
        /// </summary>
        public Sprite(Texture2D texture)
        {
            this.texture = texture;
            name = texture.name;
        }
    }

    public class Font : Object
    {
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public Vector2 mainTextureOffset
        {
            get { return GetTextureOffset("_MainTex"); }
            set { SetTextureOffset("_MainTex", value); }
        }

        public Vector2 GetTextureOffset(string propertyName)
        {
            Vector2 offset;
            return offsets.TryGetValue(propertyName, out offset) ? offset : new Vector2(0, 0);
        }

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            offsets[propertyName] = offset;
        }

        /// <summary>No script sets a texture scale, so every texture keeps the default tiling.</summary>
        public Vector2 GetTextureScale(string propertyName)
        {
            // propertyName is ignored and (1, 1) comes back for every property, while Unity
            // returns the scale stored on the material for that property.
            return new Vector2(1, 1);
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>The sprite's size at 100 pixels a unit, times the scale.</summary>
        public Bounds bounds
        {
            get
            {
                Vector3 size = sprite == null ? Vector3.zero : new Vector3(sprite.texture.width / 100f, sprite.texture.height / 100f, 0);
                return new Bounds(Vector3.Scale(size, transform.lossyScale));
            }
        }
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        public int fontSize;
        public Font font;
        public Color color = Color.white;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        public Rect pixelInset;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera camera in FindObjectsOfType<Camera>())
                {
                    if (camera.tag == "MainCamera")
                    {
                        return camera;
                    }
                }
                return null;
            }
        }

        /// <summary>For an orthographic camera: pixels from the bottom left of the screen.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            float pixelsPerUnit = Screen.height / (2 * orthographicSize);
            // Only the camera's position is used; its rotation is ignored, while Unity's
            // projection takes it into account.
            Vector3 fromCamera = position - transform.position;
            return new Vector3(Screen.width / 2f + fromCamera.x * pixelsPerUnit, Screen.height / 2f + fromCamera.y * pixelsPerUnit, fromCamera.z);
        }
    }
}
