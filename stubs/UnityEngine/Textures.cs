// Stand-in for Unity's textures and sprites, not Unity itself: written from what the project's
// scripts call. They hold sizes and data only; nothing is drawn.
#nullable disable

namespace UnityEngine
{
    public class Texture : Object
    {
        protected Texture() { }

        public int width { get; set; }
        public int height { get; set; }
    }

    public class Texture2D : Texture
    {
        // The encoded image bytes it was loaded from, when it came from a download.
        internal byte[] bytes;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
            this.depth = depth;
        }

        public int depth { get; set; }
    }

    public class Sprite : Object
    {
        Sprite(Texture2D texture, Rect rect)
        {
            this.texture = texture;
            this.rect = rect;
        }

        public Texture2D texture { get; }
        public Rect rect { get; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite(texture, rect);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite(texture, rect);
    }
}
