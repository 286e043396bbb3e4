/*
 * Draws a height meter whose fill rises with the ninja's distance along the level. The source
 * rectangle takes only the bottom slice of the meter texture, and the sprite is shifted up by that
 * slice's height so its bottom stays at the owner's position.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace NinjaGuardian
{
	public class HeightMeterDraw : DrawModule
	{
		// ninja height meter texutre
		private Texture2D meterSprite;

		// source rect
		private Rectangle frame;
		
		// height of the height meter
		private float meterHeight = 664;

		/// CONSTUCTOR
		public HeightMeterDraw(SceneItem owner, Texture2D meterSprite)
			: base(owner)
		{
			this.meterSprite = meterSprite;
			this.meterHeight = meterSprite.Height - 16;

			this.frame = new Rectangle(0, 0, 16, 0);
		}

		/// Draw the module
		public override void Draw(GameTime gameTime)
		{
            if (StateService.CurrentRoom != Room.ArcadeThree && StateService.CurrentRoom != Room.ArcadeSix)
            {
                // For a 680-pixel texture, meterHeight is 664. Halfway along the level sprHeight
                // is 332 + 8 = 340, and Math.Min caps it at 672.
                float sprHeight = Math.Min(meterHeight * (Math.Abs(Globals.Ninja.PositionY) / Globals.LevelLength), meterHeight) + 8;
                this.frame.Y = (int)(this.meterSprite.Height - sprHeight);
                this.frame.Height = (int)sprHeight;

                Globals.SpriteBatch.Draw(this.meterSprite, owner.AbsoloutePosition
                    - (Vector2.UnitY * sprHeight), frame, this.blendColorAlpha,
                    0.0f, this.spriteOrigin, this.scale, this.mirroring, this.depth);
            }
		}
	}
}
