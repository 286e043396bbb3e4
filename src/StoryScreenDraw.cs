/*
 * Shows a series of full-screen story images. Each new A press moves to the next image,
 * cross-fading from the previous one over 0.5 s, with optional per-screen text shown through a
 * separate FadeDraw item. Pressing A on the last image asks for a transition to nextRoom instead.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace NinjaGuardian {
	public class StoryScreenDraw : DrawModule {
		private int currentScreen;
		private List<Microsoft.Xna.Framework.Graphics.Texture2D> sprites;
		private float fadeTimer;
		private Room nextRoom;
		private List<Microsoft.Xna.Framework.Graphics.Texture2D> text;
		private SceneItem storyText;

		/// <summary>
		/// sprites must hold at least one image, and text, when given, needs an entry for every
		/// screen.
		/// </summary>
		public StoryScreenDraw(SceneItem owner, List<Microsoft.Xna.Framework.Graphics.Texture2D> sprites, List<Microsoft.Xna.Framework.Graphics.Texture2D> text, Room nextRoom) : base(owner, sprites[0]) {
			currentScreen = 0;
			this.sprites = sprites;
			this.text = text;
			this.nextRoom = nextRoom;
			fadeTimer = 0.0f;
			if (this.text != null) {
				storyText = new SceneItem(Globals.Game, Vector2.Zero, 0, SceneItem.UiRoot);
				storyText.AttachModule(new FadeDraw(storyText, text[0], 0.5f, 1.25f, true));
				storyText.DrawModule.Depth = 0.11f;
			}
		}

		public override void Draw(GameTime gameTime) {
			// Only a fresh press counts, and presses are ignored while a fade is running.
			if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A) && fadeTimer == 0.0f) {
				currentScreen++;
				// Past the last image, the screen stays on it and the room change is requested
				// once. The request is skipped if a transition is already under way.
				if (currentScreen == sprites.Count) {
					if (StateService.CurrentGameState != GameState.RoomTransition)
						StateService.TransitionRoom(nextRoom);
					currentScreen--;
				}
				else {
					fadeTimer = 0.5f;
					if (text != null) {
						storyText.AttachModule(new FadeDraw(storyText, text[currentScreen], 0.5f, 0, true));
						storyText.DrawModule.Depth = 0.11f;
					}
					Globals.Audio.PlaySoundEffect("snd_click");
				}
			}
			// The previous image is drawn with alpha fadeTimer * 2, going from 1 to 0 over the 0.5
			// s fade. The clamp below sets fadeTimer back to exactly 0, so the press check accepts
			// input again.
			if (fadeTimer > 0) {
				fadeTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
				Globals.SpriteBatch.Draw(sprites[currentScreen - 1], Vector2.Zero, null, new Color(Color.White, Math.Max(fadeTimer* 2, 0)), 0.0f, Vector2.Zero, Vector2.One, SpriteEffects.None, depth - 0.01f);
			}
			if (fadeTimer < 0)
				fadeTimer = 0.0f;
			Globals.SpriteBatch.Draw(sprites[currentScreen], Vector2.Zero, null, blendColorAlpha, 0.0f, Vector2.Zero, Vector2.One, SpriteEffects.None, depth);
		}
	}
}
