/*
 * Loads the left or right side-bar texture in the art of the global side-bar style: polluted for
 * Samurai, demon for Demon, and default for any other value.
 */
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian {
	public class SideBarDraw : DrawModule {
		/// <summary>
		/// Each branch loads by asset name, and the content manager returns the same texture when a
		/// name is repeated.
		/// </summary>
		public SideBarDraw(SceneItem owner, bool rightSide) : base(owner) {
			if (Globals.SideBarType == SideBar.Samurai) {
				if (rightSide) {
					sprite = Globals.Content.Load<Texture2D>("Textures//ui_right_polluted");
				}
				else {
					sprite = Globals.Content.Load<Texture2D>("Textures//ui_left_polluted");
				}
			}
			else if (Globals.SideBarType == SideBar.Demon) {
				if (rightSide) {
					sprite = Globals.Content.Load<Texture2D>("Textures//ui_right_demon");
				}
				else {
					sprite = Globals.Content.Load<Texture2D>("Textures//ui_left_demon");
				}
			}
			else {
				if (rightSide) {
					sprite = Globals.Content.Load<Texture2D>("Textures//ui_right_default");
				}
				else {
					sprite = Globals.Content.Load<Texture2D>("Textures//ui_left_default");
				}
			}
		}
	}
}
