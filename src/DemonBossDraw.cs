/*
 * Draws one of three equal-width frames from a horizontal sheet, chosen by the last boss message
 * received: BossNormal selects the first, BossAttack the second and BossHit the third. The frame
 * persists until another of these messages arrives. Other messages leave it unchanged and still go
 * on to the base handler.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace NinjaGuardian
{
	internal class DemonBossDraw : DrawModule
	{
		private Rectangle currentFrame;
		private int frameWidth;
		private int frameHeight;
		public DemonBossDraw(SceneItem owner, Texture2D sprite) : base(owner,sprite)
		{
			frameWidth = sprite.Width/3;
			frameHeight = sprite.Height;
			currentFrame = new Rectangle(0, 0, frameWidth, frameHeight);
		}

		public override void Draw(GameTime gameTime)
		{
			Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, currentFrame, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth); 
		}
		
		public override void ReceiveMessage(Message message)
		{
			switch(message.MessageInfo)
			{
			case MessageInfo.BossNormal:
				currentFrame.X = 0;
				break;
			case MessageInfo.BossAttack:
				currentFrame.X = frameWidth;
				break;
			case MessageInfo.BossHit:
				// With a 300-pixel-wide sheet, frameWidth is 100 and the hit frame starts at x
				// 200.
				currentFrame.X = 2*frameWidth;
				break;
			}
			base.ReceiveMessage(message);
		}
		
	}
}
