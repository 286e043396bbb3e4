/*
 * Draws the side bars and the load-screen backdrop during a room transition. The constructor picks
 * textures from the destination room and the current side-bar style. When fade is set, Draw blends
 * a new pair of bars over the current pair as time passes; otherwise it draws only the current
 * left bar and the backdrop.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian {
	public class TransitionDraw : DrawModule {
		Texture2D currentLeft;
		Texture2D currentLeftSamuraiBlend;
		Texture2D currentRight;
		Texture2D currentRightSamuraiBlend;
		Texture2D blendToLeft;
		Texture2D blendToRight;
		Texture2D under;
		/// <summary>
		/// When true, currentRight, blendToLeft and blendToRight are all loaded. Draw only touches
		/// them in that case, so they may be null otherwise.
		/// </summary>
		bool fade;
		/// <summary>
		/// Seconds added up across Draw calls, starting at 0; it drives the blend alpha.
		/// </summary>
		float elapsedTime;
		float fadeTime;
		Vector2 rightSidePos;

		public TransitionDraw(SceneItem owner, Room nextRoom, float fadeTime) : base(owner) {
			// Returning to the main menu fades polluted or demon bars back to the default set. If
			// the default style is already showing, there is nothing to fade.
			if (nextRoom == Room.MainMenu) {
				if (Globals.SideBarType == SideBar.Samurai) {
					blendToLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_default");
					blendToRight = Globals.Content.Load<Texture2D>("Textures//ui_right_default");
					currentLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_polluted");
					currentLeftSamuraiBlend = Globals.Content.Load<Texture2D>("Textures//ui_left_default");
					currentRight = Globals.Content.Load<Texture2D>("Textures//ui_right_polluted");
					currentRightSamuraiBlend = Globals.Content.Load<Texture2D>("Textures//ui_right_default");
					fade = true;
				}
				else if (Globals.SideBarType == SideBar.Demon) {
					blendToLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_default");
					blendToRight = Globals.Content.Load<Texture2D>("Textures//ui_right_default");
					currentLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_demon");
					currentLeftSamuraiBlend = null;
					currentRight = Globals.Content.Load<Texture2D>("Textures//ui_right_demon");
					currentRightSamuraiBlend = null;
					fade = true;
				}
				else {
					blendToLeft = null;
					blendToRight = null;
					currentLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_default");
					currentLeftSamuraiBlend = null;
					currentRight = null;
					currentRightSamuraiBlend = null;
					fade = false;
				}
			}
			else if (nextRoom == Room.ArcadeIntroScreenOne) {
				blendToLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_polluted");
				blendToRight = Globals.Content.Load<Texture2D>("Textures//ui_right_polluted");
				currentLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_default");
				currentLeftSamuraiBlend = null;
				currentRight = Globals.Content.Load<Texture2D>("Textures//ui_right_default");
				currentRightSamuraiBlend = null;
				fade = true;
			}
			else if (nextRoom == Room.ArcadeIntroScreenTwo) {
				blendToLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_demon");
				blendToRight = Globals.Content.Load<Texture2D>("Textures//ui_right_demon");
				currentLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_default");
				currentLeftSamuraiBlend = null;
				currentRight = Globals.Content.Load<Texture2D>("Textures//ui_right_default");
				currentRightSamuraiBlend = null;
				fade = true;
			}
			else {
				blendToLeft = null;
				blendToRight = null;
				if (Globals.SideBarType == SideBar.Samurai) {
					currentLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_polluted");
					currentLeftSamuraiBlend = Globals.Content.Load<Texture2D>("Textures//ui_left_default");
				}
				else if (Globals.SideBarType == SideBar.Demon) {
					currentLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_demon");
					currentLeftSamuraiBlend = null;
				}
				else {
					currentLeft = Globals.Content.Load<Texture2D>("Textures//ui_left_default");
					currentLeftSamuraiBlend = null;
				}
				currentRight = null;
				currentRightSamuraiBlend = null;
				fade = false;
			}
			under = Globals.Content.Load<Texture2D>("Textures//load_screen");
			// The right bar sits at the fixed x of the vertical level's right side, while the left
			// bar follows the owner's position.
			rightSidePos = new Vector2(Globals.VERTICAL_LEVEL_RIGHT_SIDE, 0);
			this.fadeTime = fadeTime;
		}

		public override void Draw(GameTime gameTime) {
			elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
			Globals.SpriteBatch.Draw(currentLeft, owner.AbsoloutePosition, null, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth + 0.002f);
			if (fade) {
				Globals.SpriteBatch.Draw(currentRight, rightSidePos, null, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth + 0.002f);
				// The blend alpha rises linearly and then holds at 1. With fadeTime 2 it is 0.25
				// after 0.5 s and 1 from 2 s on.
				float blendAlpha = Math.Min(elapsedTime / fadeTime, 1);
				Globals.SpriteBatch.Draw(blendToLeft, owner.AbsoloutePosition, null, new Color(blendColorAlpha, blendAlpha), MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
				Globals.SpriteBatch.Draw(blendToRight, rightSidePos, null, new Color(blendColorAlpha, blendAlpha), MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth);
			}
			// The backdrop takes the largest depth offset (+0.003), the bars +0.002 and the blend
			// layer the base depth, which keeps the three layers in a fixed depth order.
			Globals.SpriteBatch.Draw(under, Vector2.Zero, null, blendColorAlpha, MathHelper.ToRadians(owner.AbsolouteRotation), spriteOrigin, scale, mirroring, depth + 0.003f);
		}
	}
}
