/*
 * Runs a credits sequence for its owner: it waits, moves the owner down the screen, waits again
 * and then changes room. A fresh A press skips straight to nextRoom at any point. Progress is a
 * small integer state machine that Update steps once per frame using frame time.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class NinjaCreditsUpdate : UpdateModule
    {
        float verticalSpeed;
        float timeBeforeDescent;
        float timeAfterDescent;
        int currentState;
        float timer;
        Room nextRoom;

        public NinjaCreditsUpdate(SceneItem owner, float verticalSpeed, float timeBeforeDescent, float timeAfterDescent, Room nextRoom)
            : base(owner)
        {
            this.verticalSpeed = verticalSpeed;
            this.timeBeforeDescent = timeBeforeDescent;
            this.timeAfterDescent = timeAfterDescent;
            this.nextRoom = nextRoom;
            this.currentState = 0;
            this.timer = 0.0f;
            // Starts the owner at Y -50, well above the 750 line that state 1 moves it toward.
            this.owner.Position = new Vector2(100.0f, -50.0f);
        }

        public override void Update(GameTime gameTime)
        {
            if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
            {
                StateService.TransitionRoom(nextRoom);
            }
            float seconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            switch (currentState)
            {
                case 0:
                    timer += seconds;
                    if (timer >= timeBeforeDescent)
                    {
                        currentState = 1;
                        timer = 0.0f;
                    }
                    break;
                case 1:
                    // Moves down at verticalSpeed pixels per second. If verticalSpeed is zero or
                    // negative, Y never reaches 750 and the sequence stays here unless A is
                    // pressed.
                    owner.PositionY += verticalSpeed * seconds;
                    if (owner.PositionY >= 750.0f)
                    {
                        currentState = 2;
                    }
                    break;
                case 2:
                    timer += seconds;
                    if (timer >= timeAfterDescent)
                    {
                        // State 3 has no case, so after the transition Update only keeps watching
                        // for A.
                        currentState = 3;
                        StateService.TransitionRoom(nextRoom);
                    }
                    break;
            }
        }
    }
}
