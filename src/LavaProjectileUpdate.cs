/*
 * Leaves a trail of spinning, fading copies of its owner's sprite. On two of every twelve Update
 * calls, it spawns a half-scale copy under the scene root at the owner's position. The two spawns
 * in each cycle spin in opposite directions.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
	public class LavaProjectileUpdate : UpdateModule
	{
		int counter;
		float depthCounter;
		public LavaProjectileUpdate(SceneItem owner) : base(owner)
		{
			counter = 0;
			depthCounter = 0;
		}

		public override void Update(GameTime gameTime)
		{
			// The counter cycles 0 to 11, and spawns happen on 5 and 11, six calls apart.
			counter = (counter+1)%12;
			if(counter == 5 || counter == 11)
			{
				// Each copy is layered 0.00001 deeper than the previous one, so every copy has its
				// own depth relative to the owner.
				depthCounter += 0.00001f;
				SceneItem childDraw = new SceneItem(Globals.Game, owner.Position, 0, SceneItem.Root);
				if(counter == 11)
				{
					// The spin here is between -180 and -360, against 180 to 360 for the other
					// spawn.
					childDraw.AttachModule(new RotationUpdate(childDraw, -(180 + (float)Globals.Random.NextDouble()*180)));
				
				}
				else
					childDraw.AttachModule(new RotationUpdate(childDraw, 180 + (float)Globals.Random.NextDouble()*180));
				
				childDraw.AttachModule(new FadeDraw(childDraw, owner.DrawModule.Sprite, 1, 0, false));
				childDraw.DrawModule.SpriteOrigin = new Vector2(32);
				childDraw.DrawModule.Depth = owner.DrawModule.Depth + depthCounter;
				childDraw.DrawModule.Scale = new Vector2(0.5f);	
			}
		}
	}
}
