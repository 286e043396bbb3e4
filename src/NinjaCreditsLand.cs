/*
 * Plays a credits landing: the owner starts at (100, -50), waits timeBeforeDescent seconds, then
 * falls at verticalSpeed pixels per second until its Y reaches 600. At that point it tells its
 * draw module once that it has landed. Pressing A (down now, up on the previous frame) switches to
 * nextRoom at any stage.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Part of the demo graphical credits
    /// </summary>
    public class NinjaCreditsLand : UpdateModule
    {
        private float verticalSpeed;
        private float timeBeforeDescent;
        private float timeAfterLand;
        private int currentState;
        private float timer;
        Room nextRoom;

        public NinjaCreditsLand(SceneItem owner, float verticalSpeed, float timeBeforeDescent, float timeAfterLand, Room nextRoom)
            : base(owner)
        {
            this.verticalSpeed = verticalSpeed;
            this.timeBeforeDescent = timeBeforeDescent;
            this.timeAfterLand = timeAfterLand;
            this.nextRoom = nextRoom;
            this.currentState = 0;
            this.timer = 0;
            owner.Position = new Vector2(100, -50);
        }

        public override void Update(GameTime gameTime)
        {
            //skip message
            if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
            {
                // No return follows, so the rest of this Update still runs after the transition
                // request.
                StateService.TransitionRoom(nextRoom);
            }

            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            //after a pause, moves the ninja down until he lands
            switch (currentState)
            {
                //pause before decend
                case 0:
                {
                    timer += elapsedTime;
                    if (timer >= timeBeforeDescent)
                    {
                        currentState = 1;
                        timer = 0.0f;
                    }
                    break;
                }

                //moving down
                case 1:
                {
                    // Example: verticalSpeed 200 at 0.016 s per frame moves 3.2 pixels; covering
                    // the 650 pixels from -50 to 600 takes about 3.25 s.
                    owner.PositionY += verticalSpeed * elapsedTime;
                    if (owner.PositionY >= 600)
                    {
                        currentState = 2;
                        // Switching to state 2 first stops further movement and makes this message
                        // go out once; a NinjaCreditsDraw receiving it changes to its landed
                        // frame.
                        SendMessage(new Message(MessageInfo.NinjaLand, this), owner.DrawModule);
                    }
                    break;
                }

                //pause after decend
                default:
                    break;
            }
        }
    }
}
