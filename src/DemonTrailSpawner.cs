/*
 * Leaves a trail of flame sprites behind its owner by spawning one under the scene root on every
 * fourth Update call. Each flame carries its own BossFlameUpdate and is not a child of the owner.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
	internal class DemonTrailSpawner : UpdateModule
	{
		int flameTrailCounter;
		public DemonTrailSpawner(SceneItem owner) : base(owner)
		{
			flameTrailCounter = 0;
		}

		public override void Update(GameTime gameTime)
		{
			// The counter goes 0, 1, 2, 3; the call that sees 3 spawns and resets without
			// incrementing, giving one flame per four calls.
			if(flameTrailCounter == 3)
			{
				flameTrailCounter = 0;
        		
				// The flame is shifted up and left by 8 pixels from the owner's position.
				SceneItem flame = new SceneItem(Globals.Game, owner.Position - Vector2.One*8, 0, SceneItem.Root);
        		flame.AttachModule(new DrawModule(flame, Globals.Content.Load<Texture2D>(@"Textures\demon_flame")));
        		flame.AttachModule(new BossFlameUpdate(flame, 0.25f, 0.25f));
        		flame.DrawModule.Depth = 0.51f;
				return;
			}
			flameTrailCounter ++;
		}
	}
}
