/*
 * Sends the game to one of two rooms on a button press: A leads to nextRoomA and B leads to
 * nextRoomB.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class PressAorBUpdate : UpdateModule
    {
        private Room nextRoomA;
        private Room nextRoomB;

        public PressAorBUpdate(SceneItem owner, Room nextRoomA, Room nextRoomB)
            : base(owner)
        {
            this.nextRoomA = nextRoomA;
            this.nextRoomB = nextRoomB;
        }

        public override void Update(GameTime gameTime)
        {
            // A press counts only on the frame the button goes from up to down, so holding it does
            // not retrigger; if both go down together, A wins.
            if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
            {
                StateService.TransitionRoom(this.nextRoomA);
            }
            else if (Globals.Input.CurrentIsDown(Buttons.B) && Globals.Input.PrevIsUp(Buttons.B))
            {
                StateService.TransitionRoom(this.nextRoomB);
            }
        }
    }
}
