/*
 * Basic draw component: it holds a sprite and its drawing settings (depth, mirroring, origin,
 * tint, scale). It draws the whole texture at the owner's absolute position, turned by the owner's
 * rotation converted from degrees to radians. Subclasses override Draw or ReceiveMessage to change
 * what is drawn, and the base handler flips the sprite when a SetDirection message arrives.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    public class DrawModule : IReceiveMessage
    {
        protected SceneItem owner;
        protected Texture2D sprite;
        protected float depth;
        protected SpriteEffects mirroring;
        protected Vector2 spriteOrigin;
        protected Color blendColorAlpha;
        protected Vector2 scale;

        public DrawModule(SceneItem owner, Texture2D sprite)
        {
            this.owner = owner;
            this.sprite = sprite;
            // The check comes after the fields are set, so a null sprite still throws, but only
            // once owner and sprite have been assigned.
            if (sprite == null)
            {
                throw new NullReferenceException("Cannot create a DrawModule with a null sprite.");
            }
            this.depth = 0.7f;
            this.mirroring = SpriteEffects.None;
            this.spriteOrigin = Vector2.Zero;
            // Default tint is opaque white, which draws the texture with unchanged colours.
            this.blendColorAlpha = new Color(Color.White, (byte)255);
            this.scale = Vector2.One;
        }

        /// <summary>
        /// For subclasses that draw without a texture of their own: this path allows a null sprite,
        /// so they must not rely on the base Draw until a sprite is set.
        /// </summary>
        protected DrawModule(SceneItem owner)
        {
            this.owner = owner;
            this.sprite = null;
            this.depth = 0.7f;
            this.mirroring = SpriteEffects.None;
            this.spriteOrigin = Vector2.Zero;
            this.blendColorAlpha = new Color(Color.White, (byte)255);
            this.scale = Vector2.One;
        }

        public virtual void Draw(GameTime gameTime)
        {
            // A null source rectangle draws the full texture; spriteOrigin is both the pivot for
            // rotation and the point placed at the owner's position.
            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, null, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation),
                                      spriteOrigin, scale, mirroring, depth);
        }

        /// <summary>
        /// Drops both references; after this the module should not be drawn again.
        /// </summary>
        public void Destroy()
        {
            this.owner = null;
            this.sprite = null;
        }

        public Texture2D Sprite
        {
            get 
            {
                return this.sprite;
            }

            set
            {
                if (value == null)
                {
                    throw new NullReferenceException("Cannot have a DrawModule with a null sprite.");
                }
                this.sprite = value;
            }
        }

        public float Depth
        {
            get
            {
                return this.depth;
            }
            set
            {
                // Clamped to the 0 to 1 range SpriteBatch accepts for layer depth, e.g. 1.3
                // becomes 1.0 and -0.2 becomes 0.0.
                this.depth = Math.Min(1.0f, Math.Max(0.0f, value));
            }
        }

        public SpriteEffects Mirroring
        {
            get
            {
                return this.mirroring;
            }
            set
            {
                this.mirroring = value;
            }
        }

        public Vector2 SpriteOrigin
        {
            get
            {
                return this.spriteOrigin;
            }
            set
            {
                this.spriteOrigin = value;
            }
        }

        public Color BlendColorAlpha
        {
            get
            {
                return this.blendColorAlpha;
            }
            set
            {
                this.blendColorAlpha = value;
            }
        }

        public Vector2 Scale
        {
            get
            {
                return this.scale;
            }
            set
            {
                this.scale = value;
            }
        }

        public virtual void ReceiveMessage(Message message)
        {
            MessageInfo info = message.MessageInfo;

            if (info == MessageInfo.SetDirection)
            {
                // A negative direction parameter flips the sprite horizontally; zero and positive
                // values clear the flip.
                if (((int)message.MessageParam) < 0)
                {
                    this.mirroring = SpriteEffects.FlipHorizontally;
                }
                else
                {
                    this.mirroring = SpriteEffects.None;
                }
            }

            message.Destroy();
        }

        public void SendMessage(Message message, IReceiveMessage address)
        {
            if (address != null)
            {
                address.ReceiveMessage(message);
            }
        }
    }
}
