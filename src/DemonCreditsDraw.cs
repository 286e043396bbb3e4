/*
 * Draws a demon body and, at construction, builds three child scene items on the owner: a static
 * tail and two animated wings. Each child gets its own draw module, so Draw here renders only the
 * body. The parts are layered around the body's depth of 0.8: right wing 0.7999, tail 0.81, left
 * wing 0.84. The left wing is tinted gray.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
	public class DemonCreditsDraw : DrawModule
	{
		SceneItem tail, rightWing, leftWing;
		public DemonCreditsDraw(SceneItem owner, Texture2D body) : base(owner, body)
		{
			depth = 0.8f;
			tail = new SceneItem(Globals.Game, new Vector2(-118, 85), 0, owner);
			tail.AttachModule(new DrawModule(tail, Globals.Content.Load<Texture2D>(@"Textures\boss_demonlord_tail")));
			tail.DrawModule.Depth = 0.81f;
			// A top-left origin means the tail's offset positions its corner rather than its
			// centre.
			tail.DrawModule.SpriteOrigin = new Vector2(0, 0);
			
			rightWing = new SceneItem(Globals.Game, new Vector2(23, 6), 0, owner);
			rightWing.AttachModule(new AnimatedDraw(rightWing, Globals.Content.Load<Texture2D>(@"Textures\boss_demonlord_wing"), 7, 4));
			rightWing.DrawModule.Depth = 0.7999f;
			rightWing.DrawModule.SpriteOrigin = new Vector2(8, 98);
			rightWing.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;
			
			leftWing = new SceneItem(Globals.Game, new Vector2(20, 6), 0, owner);
			leftWing.AttachModule(new AnimatedDraw(leftWing, Globals.Content.Load<Texture2D>(@"Textures\boss_demonlord_wing"), 7, 4));
			leftWing.DrawModule.Depth = 0.84f;
			leftWing.DrawModule.SpriteOrigin = new Vector2(8, 98);
			leftWing.DrawModule.BlendColorAlpha = Color.Gray;
			((AnimatedDraw)leftWing.DrawModule).TimeSinceLastFrameChange = .08f;
			
			leftWing.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;
		}
		
		public override void Draw(GameTime gameTime)
		{
			// Null as the source rectangle draws the whole body texture.
			Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, null, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth); 
		}
		
	}
}
