// Stand-in for XNA 3.1 (see README.md): the sprite renderer, which records what is drawn.

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Draws sprites and strings by recording them; nothing is rasterized. Each Draw records the texture's name
    /// (a render target's texture records what was drawn into it); each DrawString records the string in
    /// double quotes. At End() a BackToFront batch is put in drawing order (layer depth 1, the back, first;
    /// 0, the front, last; ties keep call order), a Deferred batch keeps call order, and the batch is added to
    /// the device's render target, or else to the frame's record. The game loop prints that record as the screen.
    /// </summary>
    public class SpriteBatch
    {
        private static List<string> frame = new List<string>();
        private static IList<string> drawn = new ReadOnlyCollection<string>(new List<string>());

        private readonly List<KeyValuePair<string, float>> batch = new List<KeyValuePair<string, float>>();
        private SpriteSortMode sortMode;
        private bool begun;

        private readonly GraphicsDevice graphicsDevice;

        public SpriteBatch(GraphicsDevice graphicsDevice)
        {
            this.graphicsDevice = graphicsDevice;
        }

        /// <summary>
        /// What the last completed frame drew, in drawing order: texture names and quoted strings.
        /// </summary>
        public static IList<string> Drawn
        {
            get { return drawn; }
        }

        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
            if (this.begun)
            {
                throw new InvalidOperationException("Begin cannot be called again until End has been called.");
            }
            this.begun = true;
            this.sortMode = sortMode;
            this.batch.Clear();
        }

        public void End()
        {
            if (!this.begun)
            {
                throw new InvalidOperationException("Begin must be called before End.");
            }
            this.begun = false;

            IEnumerable<KeyValuePair<string, float>> ordered = this.batch;
            if (this.sortMode == SpriteSortMode.BackToFront)
            {
                ordered = this.batch.OrderByDescending(item => item.Value);
            }
            RenderTarget2D target = this.graphicsDevice.RenderTarget;
            (target == null ? frame : target.GetTexture().Rendered).AddRange(ordered.Select(item => item.Key));
            this.batch.Clear();
        }

        public void Draw(Texture2D texture, Vector2 position, Color color)
        {
            this.Record(texture, 0f);
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
            this.Record(texture, 0f);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color,
            float rotation, Vector2 origin, Vector2 scale, SpriteEffects effects, float layerDepth)
        {
            this.Record(texture, layerDepth);
        }

        public void Draw(Texture2D texture, Vector2 position, Rectangle? sourceRectangle, Color color,
            float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            this.Record(texture, layerDepth);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            this.Record(spriteFont, text, 0f);
        }

        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color,
            float rotation, Vector2 origin, float scale, SpriteEffects effects, float layerDepth)
        {
            this.Record(spriteFont, text, layerDepth);
        }

        /// <summary>
        /// Starts a new frame's record (called by the game loop before Draw).
        /// </summary>
        internal static void BeginFrame()
        {
            frame = new List<string>();
        }

        /// <summary>
        /// Makes the frame's record the one Drawn shows (called by the game loop after Draw).
        /// </summary>
        internal static void EndFrame()
        {
            drawn = new ReadOnlyCollection<string>(frame);
            frame = new List<string>();
        }

        /// <summary>
        /// Forgets every record (a new game draws nothing yet).
        /// </summary>
        internal static void ResetFrames()
        {
            frame = new List<string>();
            drawn = new ReadOnlyCollection<string>(new List<string>());
        }

        private void Record(Texture2D texture, float layerDepth)
        {
            if (texture == null)
            {
                throw new ArgumentNullException("texture");
            }
            this.CheckBegun();
            if (texture.Rendered != null)
            {
                // a render target's texture shows what was drawn into it
                this.batch.AddRange(texture.Rendered.Select(name => new KeyValuePair<string, float>(name, layerDepth)));
            }
            else
            {
                this.batch.Add(new KeyValuePair<string, float>(texture.Name, layerDepth));
            }
        }

        private void Record(SpriteFont spriteFont, string text, float layerDepth)
        {
            if (spriteFont == null)
            {
                throw new ArgumentNullException("spriteFont");
            }
            if (text == null)
            {
                throw new ArgumentNullException("text");
            }
            this.CheckBegun();
            this.batch.Add(new KeyValuePair<string, float>("\"" + text + "\"", layerDepth));
        }

        private void CheckBegun()
        {
            if (!this.begun)
            {
                throw new InvalidOperationException("Begin must be called before Draw.");
            }
        }
    }
}
