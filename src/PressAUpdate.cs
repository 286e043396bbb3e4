/*
 * Goes to the given room while the A button is down.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class PressAUpdate : UpdateModule
    {
        private Room nextRoom;

        public PressAUpdate(SceneItem owner, Room nextRoom)
            : base(owner)
        {
            this.nextRoom = nextRoom;
        }

        public override void Update(GameTime gameTime)
        {
            // No check against the previous frame, so an A still held from the last screen passes
            // at once, and TransitionRoom is called on every frame A is down.
            if (Globals.Input.CurrentIsDown(Buttons.A))
            {
                StateService.TransitionRoom(this.nextRoom);
            }
        }
    }
}
