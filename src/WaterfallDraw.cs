/*
 * Draws a scrolling waterfall as two vertical columns of tiles 8 pixels apart, the left one
 * mirrored. While the level moves, the left column scrolls with the ninja's position scaled by
 * movementRate. The right column adds a downward flow from waterfallOffset, and its whole offset
 * is doubled. When the level is still, the left column is fixed and only the flow moves the right
 * one.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
	public class WaterfallDraw : DrawModule
	{
		private float waterfallOffset;
		private Vector2 positionToDraw;
		private float movementRate;
		private int numberOfTiles;
		
		protected Rectangle frame;
		public WaterfallDraw(SceneItem owner, Texture2D sprite, float movementRate) : base(owner, sprite)
		{
			positionToDraw = new Vector2(-4, 0);
			Depth = 0.99f;
			frame = new Rectangle(0, 0, sprite.Width, sprite.Height);
			blendColorAlpha = new Color(Color.White, (byte)125);
			
			// Adds one tile beyond what fits the screen height so a partly scrolled column still
			// reaches the bottom; e.g. 720 / 128 = 5, plus 1 gives 6.
			numberOfTiles = Globals.SCREEN_HEIGHT/sprite.Height + 1;
			// Clamping to 0..1 keeps the left column from scrolling faster than the ninja's
			// position changes.
			this.movementRate = MathHelper.Clamp(movementRate, 0, 1);
			waterfallOffset = 0;
		}
		
		public override void Draw(GameTime gameTime)
		{
			waterfallOffset += 150*(float)gameTime.ElapsedGameTime.TotalSeconds;
			// Wrapping at one sprite height keeps the offset small, since shifting tiles by a
			// whole height looks the same.
			if(waterfallOffset > sprite.Height)
			{
				waterfallOffset -= sprite.Height;
			}
			if(Globals.LevelDirection != LevelDirection.Still)
			{
				float beginningPosition;
				// Past the end of the level, the scroll position is held at -LevelLength, so the
				// columns stop following the ninja.
				if((-Globals.Ninja.PositionY) < Globals.LevelLength)
				{
					beginningPosition = Globals.Ninja.PositionY;
				}
				else
				{
					beginningPosition = -Globals.LevelLength;
				}
				// Abs of the remainder gives an offset in [0, height); e.g. position -300, rate
				// 0.5 and height 128 give -150 % 128 = -22, so 22.
				float beginningSecondPosition = Math.Abs((beginningPosition*movementRate) % sprite.Height);
				// Starting at j = -1 adds a tile above the first, filling the gap the offset opens
				// at the top.
				for(int j = -1; j < numberOfTiles; j++)
				{
					positionToDraw.Y = beginningSecondPosition + j*sprite.Height;
					Globals.SpriteBatch.Draw(sprite, positionToDraw, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, SpriteEffects.FlipHorizontally, depth);
				}
			
				// The right column is drawn 8 pixels further right, and the shift is undone
				// afterwards so positionToDraw.X is unchanged for the next frame.
				positionToDraw.X += 8;
				beginningSecondPosition = Math.Abs((((beginningPosition*movementRate) - waterfallOffset)*2) % sprite.Height);
				for(int k = -1; k < numberOfTiles; k++)
				{
					positionToDraw.Y = beginningSecondPosition + k*sprite.Height;
					Globals.SpriteBatch.Draw(sprite, positionToDraw, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
				}
				positionToDraw.X -= 8;
			}
			else
			{
				// The still branch starts at 0 because the left column does not scroll here, so no
				// tile above is needed.
				for(int j = 0; j < numberOfTiles; j++)
				{
					positionToDraw.Y = j*sprite.Height;
					Globals.SpriteBatch.Draw(sprite, positionToDraw, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, SpriteEffects.FlipHorizontally, depth);
				}
			
				positionToDraw.X += 8;
				float beginningSecondPosition = Math.Abs((waterfallOffset*2) % sprite.Height);
				for(int k = -1; k < numberOfTiles; k++)
				{
					positionToDraw.Y = beginningSecondPosition + k*sprite.Height;
					Globals.SpriteBatch.Draw(sprite, positionToDraw, frame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
				}
				positionToDraw.X -= 8;
			}
		}
	}
}
