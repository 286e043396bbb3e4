/*
 * Draws a curved neck as seven sprite segments along a Hermite curve from neckPosition to
 * headPosition, which outside code sets through the public fields. Each frame, the head-end
 * tangent is recomputed from the direction between the head and the ninja and scaled to length
 * 200. Each segment is rotated to follow the curve. GetSpineInfo runs the same calculation but
 * returns the segment positions and angles instead of drawing, and hides the owner's own drawing.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
	public class DemonlordNeckDraw : DrawModule
	{
		private float baseDepth;
		public Vector2 headPosition;
		public Vector2 neckPosition;
		public Vector2 headOffset;
		public Vector2 neckOffset;
		public DemonlordNeckDraw(SceneItem owner, Texture2D sprite, float baseDepth) : base(owner, sprite)
		{
			headPosition = Vector2.Zero;
			neckPosition = Vector2.Zero;
			// Both tangents start as 100 pixels straight up; Draw overwrites headOffset every
			// frame.
			neckOffset = Vector2.UnitY*-100;
			headOffset = Vector2.UnitY*-100;
			this.baseDepth = baseDepth;
		}

		public override void Draw(GameTime gameTime)
		{
			
			Vector2 toNinja = Vector2.Normalize(Globals.Ninja.AbsoloutePosition-headPosition);
			Vector2 toNeck = Vector2.Normalize(headPosition-neckPosition);
			headOffset = Slerp(toNinja, -toNeck, Vector2.Dot(toNinja, toNeck));
			headOffset = Vector2.Normalize(headOffset)*200;
			// Samples t = 0, 1/6, ..., 1, so the first segment sits on neckPosition and the last
			// on headPosition.
			for(int k = 0; k < 7; k++)
			{
				Vector2 newPos = Vector2.Hermite(neckPosition, neckOffset, headPosition, headOffset, k/6.0f);
				// A second sample 0.1/6 further along gives the local direction of the curve for
				// the segment's angle.
				Vector2 rotationPos = Vector2.Hermite(neckPosition, neckOffset, headPosition, headOffset, (k+.1f)/6.0f);
				rotationPos -= newPos;
				float rotation = MathHelper.ToDegrees((float)Math.Atan(rotationPos.Y/rotationPos.X));
				// Each later segment gets 0.001 more depth than the previous one, so the layering
				// along the neck stays fixed.
				depth = baseDepth + k*.001f;
				// Atan only returns angles from -90 to 90 degrees, so a rightward step adds 180;
				// e.g. a step of (1, 1) gives 45, then 225.
				if(rotationPos.X > 0)
					rotation += 180;
				
				
				
				Globals.SpriteBatch.Draw(sprite, newPos, null, blendColorAlpha, MathHelper.ToRadians(rotation), Vector2.One*24, scale, mirroring, depth);	
			}
		}
		
		public override void ReceiveMessage(Message message)
		{
			base.ReceiveMessage(message);
		}
		
		private Vector2 Slerp(Vector2 one, Vector2 two, float weight)
		{
			return one;
		}
		
		public List<Vector3> GetSpineInfo()
		{
			List<Vector3> spine = new List<Vector3>();
			// Calling this turns off the owner's own drawing as a side effect.
			owner.DrawSceneItem = false;
			Vector2 toNinja = Vector2.Normalize(Globals.Ninja.AbsoloutePosition-headPosition);
			Vector2 toNeck = Vector2.Normalize(headPosition-neckPosition);
			headOffset = Slerp(toNinja, -toNeck, Vector2.Dot(toNinja, toNeck));
			headOffset = Vector2.Normalize(headOffset)*200;
			for(int k = 0; k < 7; k++)
			{
				Vector2 newPos = Vector2.Hermite(neckPosition, neckOffset, headPosition, headOffset, k/6.0f);
				Vector2 rotationPos = Vector2.Hermite(neckPosition, neckOffset, headPosition, headOffset, (k+.1f)/6.0f);
				rotationPos -= newPos;
				float rotation = MathHelper.ToDegrees((float)Math.Atan(rotationPos.Y/rotationPos.X));
				if(rotationPos.X > 0)
					rotation += 180;
				// Each segment is packed as X and Y position with Z holding its rotation in
				// degrees.
				spine.Add(new Vector3(newPos, rotation));
			}
			return spine;
		}
	}
}
