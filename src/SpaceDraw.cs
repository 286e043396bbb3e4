/*
 * Draws a background stretched to 400 by 720 pixels at the screen origin and darkens it as the
 * ninja's vertical distance from zero grows. Brightness falls linearly with that distance as a
 * fraction of the level length, and green is kept up to 50 higher than red and blue.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
	public class SpaceDraw : DrawModule
	{
		private Vector2 drawPosition;
		private float oneOverLevelHeight;
		
		public SpaceDraw(SceneItem owner, Texture2D sprite) : base(owner, sprite)
		{
			scale.X = 400f / sprite.Width;
			scale.Y = 720f / sprite.Height;
			drawPosition = Vector2.Zero;
			oneOverLevelHeight = 1.0f / Globals.LevelLength;
		}

		public override void Draw(GameTime gameTime)
		{
			// E.g. halfway through the level gives 127 for red and blue and 177 for green; beyond
			// the full length, red and blue clamp to 0 and green stays at 50.
			byte alpha = (byte)MathHelper.Clamp(255 - 255*Math.Abs(Globals.Ninja.PositionY * oneOverLevelHeight), 0, 255);
			blendColorAlpha.R = alpha;
			blendColorAlpha.G = (byte)Math.Min(alpha + 50, 255);
			blendColorAlpha.B = alpha;
			Globals.SpriteBatch.Draw(sprite, drawPosition, null, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
		}
	}
}
