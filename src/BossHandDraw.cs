/*
 * Draws a two-frame hand sprite that shows its second frame for a quarter second whenever a
 * BossShootPlasma message arrives, then returns to the first. The countdown runs inside Draw, so
 * the frame only reverts while Draw keeps being called.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
	internal class BossHandDraw : DrawModule
	{
		private Rectangle currentFrame;
		private int frameWidth;
		private int frameHeight;
		float shootingTimer;
		public BossHandDraw(SceneItem owner, Texture2D sprite) : base(owner,sprite)
		{
			// The sheet holds two side-by-side frames of equal width.
			frameWidth = sprite.Width/2;
			frameHeight = sprite.Height;
			currentFrame = new Rectangle(0, 0, frameWidth, frameHeight);
			shootingTimer = 0;
		}

		public override void Draw(GameTime gameTime)
		{
			// Zero means idle; a positive value is the seconds left on the shooting frame.
			if(shootingTimer != 0)
			{
				shootingTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
				if(shootingTimer <= 0)
				{
					shootingTimer = 0;
					currentFrame.X = 0;
				}
			}
			
			Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, currentFrame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth); 
		}
		
		public override void ReceiveMessage(Message message)
		{
			switch(message.MessageInfo)
			{
			case MessageInfo.BossShootPlasma:
				currentFrame.X = frameWidth;
				shootingTimer = .25f;
				break;
			}
			base.ReceiveMessage(message);
		}
		
	}
}
