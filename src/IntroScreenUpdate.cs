/*
 * Plays an intro sequence as a state machine driven by the waiting field and by seconds stored in
 * elapsedTime. The owner starts black and waits 1 s, then fades up to full brightness over 2 s and
 * holds for 3 s. Two side bars then slide in from beyond the screen edges, and 1.5 s after they
 * stop the game goes to the controller screen. The bars are created and added to the UI root in
 * the constructor, so they exist, off-screen, from the start.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class IntroScreenUpdate : UpdateModule
    {
        private float waitTime;
        private float fadeTime;
        private float waitForFade;
        private float waitForTransition;

        private float sideBarSpeed;

        private float elapsedTime;

        private SceneItem rightSideBar;
        private SceneItem leftSideBar;

        /// <summary>
        /// 3 first wait, 2 fade, 1 hold, 0 bars sliding, -1 wait before the transition, -2
        /// finished; no branch of Update matches -2, so the sequence then stops updating.
        /// </summary>
        private int waiting;

        public IntroScreenUpdate(SceneItem owner, float sideBarSpeed)
            : base(owner)
        {
            this.fadeTime = 2;
            this.waitForFade = 1;
            this.waitForTransition = 1.5f;

            this.waitTime = 3;
            
            this.sideBarSpeed = sideBarSpeed;

            this.elapsedTime = 0;
            this.waiting = 3;

            this.leftSideBar = ObjectFactory.CreateLeftSideBar();
            this.rightSideBar = ObjectFactory.CreateRightSideBar();

            // The bars start outside the screen on either side, the left one at minus the vertical
            // level's left side and the right one at the screen width.
            this.leftSideBar.PositionX = -Globals.VERTICAL_LEVEL_LEFT_SIDE;
            this.rightSideBar.PositionX = Globals.SCREEN_WIDTH;

            SceneItem.UiRoot.AddChild(this.leftSideBar);
            SceneItem.UiRoot.AddChild(this.rightSideBar);

            this.owner.DrawModule.BlendColorAlpha = Color.Black;
        }

        public override void Update(GameTime gameTime)
        {
            this.elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (this.waiting == 3 && this.elapsedTime > this.waitForFade)
            {
                this.waiting = 2;
                this.elapsedTime = 0;
            }
            else if (this.waiting == 2)
            {
                // The fraction is squared, so brightness rises slowly at first, e.g. 1 s into the
                // 2 s fade gives 0.5 squared = 0.25. The three-float Color constructor keeps alpha
                // opaque, so this changes brightness, not transparency.
                float alpha = this.elapsedTime / this.fadeTime;
                alpha *= alpha;

                this.owner.DrawModule.BlendColorAlpha = new Color(alpha, alpha, alpha);

                if (this.elapsedTime >= this.fadeTime)
                {
                    this.owner.DrawModule.BlendColorAlpha = Color.White;
                    this.elapsedTime = 0;
                    this.waiting = 1;
                }
            }
            else if (this.waiting == 1 && this.elapsedTime > this.waitTime)
            {
                this.elapsedTime = 0;
                this.waiting = 0;
                Globals.Audio.PlaySoundEffect("snd_slidingDoor");
            }
            else if (this.waiting == 0)
            {
                // Movement uses this frame's duration times sideBarSpeed, so the speed is in units
                // per second, and elapsedTime is not used while sliding.
                float amount = (float)gameTime.ElapsedGameTime.TotalSeconds * this.sideBarSpeed;

                this.rightSideBar.PositionX -= amount;
                this.leftSideBar.PositionX += amount;

                // Whichever bar passes its target first ends the slide, and both are snapped to
                // their final positions so they never overshoot.
                if (this.leftSideBar.PositionX > 0 || this.rightSideBar.PositionX < Globals.VERTICAL_LEVEL_RIGHT_SIDE)
                {
                    this.rightSideBar.PositionX = Globals.VERTICAL_LEVEL_RIGHT_SIDE;
                    this.leftSideBar.PositionX = 0;
                    this.elapsedTime = 0;
                    this.waiting = -1;
                }
            }
            else if (this.waiting == -1 && this.elapsedTime > waitForTransition)
            {
                // Moving to -2 before the transition makes sure TransitionRoom is requested only
                // once.
                this.waiting = -2;
                StateService.TransitionRoom(Room.GetController);
            }
        }
    }
}
