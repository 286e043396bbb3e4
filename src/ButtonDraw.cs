using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Draw that changes colour, used on menus
    /// </summary>
    public class ButtonDraw : DrawModule
    {
        //number of frames in the animation
        protected int numberOfFrames;

        //frame dimensions and speed
        protected Rectangle frame;
        protected int frameHeight;
        protected int currentFrame;


        public ButtonDraw(SceneItem owner, Texture2D sprite)
            : base(owner, sprite)
        {
            numberOfFrames = 3;
            // Frames are stacked vertically and split by integer division. For example, a
            // 300-pixel-tall sprite gives 100-pixel frames, and any remainder rows are never
            // drawn.
            this.frameHeight = sprite.Height / numberOfFrames;
            currentFrame = 0;
            frame = new Rectangle(0, currentFrame * frameHeight, sprite.Width, frameHeight);
            // Origin is the left edge at the vertical middle of one frame. The 2f keeps an odd
            // frame height from truncating.
            SpriteOrigin = new Vector2(0, frameHeight / 2f);
        }

        public override void Draw(GameTime gameTime)
        {
            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, frame, blendColorAlpha,
                MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
        }

        /// <summary>
        /// Gets or sets the current frame.
        /// </summary>
        /// <value>The the current frame.</value>
        public int CurrentFrame
        {
            get { return currentFrame; }

            set
            {
                currentFrame = value;
                // For example, with 100-pixel frames, frame 2 starts at source row 200.
                frame.Y = currentFrame * frameHeight;
            }
        }

        /// <summary>
        /// Sets the alpha.
        /// </summary>
        /// <value>The aplha.</value>
        public byte Alpha
        {
            // Only the alpha channel changes; the blend colour's RGB is kept.
            set { blendColorAlpha.A = value; }
        }
    }
}
