/*
 * Draws a lightning column as two stacked tiles from a four-frame sheet: the lower tile uses frame
 * 0 or 1 and the upper tile frame 2 or 3. Which pair is used alternates with the owner's vertical
 * position. The draw position snaps to multiples of the sprite height, so the column flickers as
 * it moves while staying on a tile grid. Positions are offset by the parent's position.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace NinjaGuardian
{
	public class LightningDraw : DrawModule
	{
	        protected int numberOfFrames;
        	protected Rectangle lowerFrame;
        	protected Rectangle upperFrame;
        	protected Vector2 drawPosition;
        	
        	protected int frameWidth;
        	protected int currentFrame;
        	
		public LightningDraw(SceneItem owner, Texture2D sprite) : base(owner, sprite)
		{
			frameWidth = sprite.Width/4;
			currentFrame = 0;
			lowerFrame = new Rectangle(currentFrame*frameWidth, 0, frameWidth, sprite.Height);
			upperFrame = new Rectangle((currentFrame+2)*frameWidth, 0, frameWidth, sprite.Height);
			
			drawPosition = owner.Position;
		}

		public override void Draw(GameTime gameTime)
		{
			// The pair alternates every half sprite height; e.g. with height 64, PositionY 0 gives
			// frame 1 and PositionY 32 gives frame 0.
			currentFrame = (int)Math.Floor(Math.Abs(owner.PositionY / sprite.Height * 2 + 1) % 2);
			drawPosition = owner.Position;
			// Rounds Y up to the next multiple of the sprite height; e.g. 70 with height 64
			// becomes 128.
			drawPosition.Y = (float)Math.Ceiling(drawPosition.Y / sprite.Height) * sprite.Height;

			lowerFrame.X = currentFrame * frameWidth;
			upperFrame.X = (currentFrame + 2) * frameWidth;


			Globals.SpriteBatch.Draw(sprite, owner.Parent.Position + drawPosition, lowerFrame, blendColorAlpha, owner.AbsolouteRotation, spriteOrigin, scale, mirroring, depth);
			// The upper tile sits one full sprite height above the lower one.
			Globals.SpriteBatch.Draw(sprite, owner.Parent.Position + drawPosition - new Vector2(0, sprite.Height), upperFrame, blendColorAlpha, owner.AbsolouteRotation, spriteOrigin, scale, mirroring, depth);
		}
	}
}
