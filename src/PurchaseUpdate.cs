/*
 * Trial or purchase screen. A full version goes straight to the purchased room. In trial mode A
 * continues to the not-purchased room, and X opens the marketplace, or first the sign-in guide
 * when no player is signed in. signInShown links the two steps: once the sign-in guide closes, the
 * marketplace is opened on a later frame if sign-in worked.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class PurchaseUpdate : UpdateModule
    {
        private Room nextRoomPurchased;
        private Room nextRoomNotPurchased;

        /// <summary>
        /// Set when the sign-in guide was opened from here, so the marketplace can follow after it
        /// closes.
        /// </summary>
        private bool signInShown;

        public PurchaseUpdate(SceneItem owner, Room nextRoomPurchased, Room nextRoomNotPurchased)
            : base(owner)
        {
            this.nextRoomPurchased = nextRoomPurchased;
            this.nextRoomNotPurchased = nextRoomNotPurchased;

            this.signInShown = false;
        }

        public override void Update(GameTime gameTime)
        {
            // Checked each frame, so a purchase made while on this screen moves on as soon as
            // trial mode ends.
            if (!Guide.IsTrialMode)
            {
                StateService.TransitionRoom(nextRoomPurchased);
                return;
            }
            else if (this.signInShown && !Guide.IsVisible && Globals.Game.IsActive)
            {
                //prompt for paying for the game
                if (Globals.Input.ControllingPlayerSignedIn)
                {
                    // Any exception from opening the marketplace is ignored, leaving the screen as
                    // it was. The flag is cleared afterwards whether or not the player signed in,
                    // so there is one attempt per sign-in prompt.
                    try
                    {
                        Guide.ShowMarketplace(Globals.Input.ControllingPlayerIndex);
                    }
                    catch { }
                }

                this.signInShown = false;
            }

            // A is tested before X, so on a frame where both go down the screen leaves without
            // prompting.
            if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
            {
                StateService.TransitionRoom(nextRoomNotPurchased);
                return;
            }

            if (Globals.Input.CurrentIsDown(Buttons.X) && Globals.Input.PrevIsUp(Buttons.X) && Guide.IsTrialMode && !Guide.IsVisible && Globals.Game.IsActive)
            {
                //prompt for paying for the game
                if (Globals.Input.ControllingPlayerSignedIn)
                {
                    try
                    {
                        Guide.ShowMarketplace(Globals.Input.ControllingPlayerIndex);
                    }
                    catch { }
                }
                else
                {
                    // One sign-in pane, limited to online profiles.
                    Guide.ShowSignIn(1, true);
                    this.signInShown = true;
                }
            }
        }
    }
}
