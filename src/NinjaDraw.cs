/*
 * Draws the player ninja each frame from the state, direction and speeds read off the owner's
 * NinjaUpdate. It picks an animation frame per state and uses a separate four-frame sheet while
 * running. Otherwise it draws three fading motion trails, the main frame, a sword overlay during
 * attacks and, while the global shield flag is on, four shurikens orbiting the ninja. The shield
 * runs on its own six-second timer, blinking for its final two seconds before it clears the flag.
 * A ninja above or below the screen in Start or Running gets an edge marker at a fixed height.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class NinjaDraw : DrawModule
    {
        #region Frame variables/constants

        /// <summary>
        /// The main sheet holds eight equal frames and frames 4 to 7 are the attack. The sword
        /// sheet holds one frame for each attack frame, so its width is split in four.
        /// </summary>
        private const int NUMBER_OF_FRAMES = 8;
        private const int ATTACK_FIRST_FRAME = 4;
        /// <summary>
        /// Each attack frame lasts 1/30 s, so the four-frame swing takes about 0.13 s.
        /// </summary>
        private float SECONDS_PER_FRAME = 1.0f / 30;

        // The size of the frame (For the ninja)
        private Rectangle ninjaFrame;
        private int ninjaFrameWidth;
        private Texture2D ninjaRun;
        /// <summary>
        /// Seconds into the run cycle, pulled back by 1 once it passes 1.
        /// </summary>
        private float ninjaRunTimer;
        private int ninjaRunFrameWidth;

        // Sword
        private Texture2D swordSprite;
        private Texture2D shurikenSprite;
        private readonly Vector2 NINJA_SWORD_OFFSET = new Vector2(16);
        private Rectangle swordFrame;
        private int swordFrameWidth;

        // For Trails
        private Vector2 trailDiff;
        /// <summary>
        /// Trail copies fade from half to a tenth of full alpha the farther they sit from the
        /// ninja.
        /// </summary>
        private readonly Color TRAIL_1_COLOR = new Color(1f, 1f, 1f, 0.5f);
        private readonly Color TRAIL_2_COLOR = new Color(1f, 1f, 1f, 0.25f);
        private readonly Color TRAIL_3_COLOR = new Color(1f, 1f, 1f, 0.1f);

        // Tracker
        private int currentFrame;
        /// <summary>
        /// Carries leftover time between attack frames; it only changes in the Attack state.
        /// </summary>
        private float timeSinceLastFrameChange;

        // Info from ninja update 
        private NinjaUpdate ninjaUpdate;

        // For the shield.
        private Vector3 shieldRotation;
        private float shurikenRotation;
        /// <summary>
        /// Orbit and spin speeds are in radians per second; shurikenTimer is the shield's remaining
        /// seconds and starts at 6.
        /// </summary>
        private float shieldRotationSpeed;
        private float shurikenRotationSpeed;
        private float shurikenTimer;

        private Texture2D ninjaOffscreenDown;
        private Texture2D ninjaOffscreenUp;
        private Vector2 ninjaOffscreenOrigin;

        #endregion

        /// <summary>
        /// Creates a new instance of an item. All parameters are currently required.
        /// </summary>
        /// <param name="owner">The scene item that this draw module is attached to.</param>
        /// <param name="sprite">The main sprite sheet for this ninja.</param>
        /// <param name="shurikenSprite"> Shuriken Sprite </param>
        /// <param name="runSprite"> The Sprite for the run animation</param>
        /// <param name="offscreenUp"> The Sprite for when the ninja goes off the top of the screen</param>
        /// <param name="offscreenDown"> The Sprite for when the ninja goes off the bottom of the screen</param>
        public NinjaDraw(SceneItem owner, Texture2D sprite, Texture2D shurikenSprite,
                        Texture2D runSprite, Texture2D offscreenUp, Texture2D offscreenDown)
            : base(owner, sprite)
        {
            // Frame width is the sheet width over the frame count, so a 256-pixel sheet gives
            // 32-pixel frames.
            this.ninjaFrameWidth = sprite.Width / NUMBER_OF_FRAMES;
            this.ninjaFrame = new Rectangle(0, 0, ninjaFrameWidth, sprite.Height);
            this.swordSprite = Globals.Content.Load<Texture2D>(@"Textures//ninja_sword");
            this.swordFrameWidth = swordSprite.Width / (NUMBER_OF_FRAMES - ATTACK_FIRST_FRAME);
            this.swordFrame = new Rectangle(0, 0, swordFrameWidth, swordSprite.Height);
            this.currentFrame = 0;
            this.timeSinceLastFrameChange = 0.0f;
            // The owner's first update module must be a NinjaUpdate, otherwise the cast yields
            // null here.
            ninjaUpdate = owner.UpdateModules[0] as NinjaUpdate;
            // The orbit offset starts 24 pixels to the right of centre; rotating it in Draw keeps
            // its length at 24.
            this.shieldRotation = new Vector3(24, 0, 0);
            this.shurikenRotation = 0;
            this.shieldRotationSpeed = 6;
            this.shurikenRotationSpeed = 10;
            this.shurikenTimer = 6;
            this.shurikenSprite = shurikenSprite;
            this.ninjaRun = runSprite;
            this.ninjaRunTimer = 0;
            this.ninjaRunFrameWidth = ninjaRun.Width / 4;
            this.ninjaOffscreenDown = offscreenDown;
            this.ninjaOffscreenUp = offscreenUp;
            this.ninjaOffscreenOrigin = new Vector2(offscreenUp.Width / 2 - 28, offscreenUp.Height / 2);
        }

        /// <summary>
        /// Abstract draw method overriden.
        /// </summary>
        /// <param name="gameTime">Provides timing values</param>
        public override void Draw(GameTime gameTime)
        {
            float secPassed = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Handle Mirroring
            switch (ninjaUpdate.Direction)
            {
                // Only 1 and -1 change mirroring; any other direction keeps the previous value.
                case 1:
                    mirroring = SpriteEffects.None;
                    break;
                case -1:
                    mirroring = SpriteEffects.FlipHorizontally;
                    break;
            }


            switch (ninjaUpdate.State)
            {
                case NinjaState.Land:
                case NinjaState.Jump:
                case NinjaState.Fall:
                case NinjaState.Dead:
                    // These states use their enum value directly as the frame index, so that value
                    // must lie within the sheet's eight frames.
                    currentFrame = (int)ninjaUpdate.State;
                    break;
                case NinjaState.Start:
                    currentFrame = 0;
                    break;
                case NinjaState.Running:
                    ninjaRunTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (ninjaRunTimer > 1)
                    {
                        ninjaRunTimer -= 1;
                    }
                    // Ten run frames per second over four sheet frames: a timer of 0.37 gives
                    // (int)3.7 = 3, and 0.45 gives 4 % 4 = 0.
                    currentFrame = (int)(ninjaRunTimer * 10) % 4;
                    break;
                case NinjaState.Finish:
                    currentFrame = 1;
                    break;
                case NinjaState.Attack:
                    timeSinceLastFrameChange += secPassed;
                    if (timeSinceLastFrameChange >= SECONDS_PER_FRAME)
                    {
                        timeSinceLastFrameChange -= SECONDS_PER_FRAME;
                        currentFrame++;
                    }
                    // currentFrame is shared by all states, so entering Attack from a run frame
                    // such as 2 snaps it to 4; after frame 7 it wraps back to 4.
                    if (currentFrame >= NUMBER_OF_FRAMES || currentFrame < ATTACK_FIRST_FRAME)
                    {
                        currentFrame = ATTACK_FIRST_FRAME;
                    }

                    // Sword columns follow the attack frames: frame 6 selects column 2.
                    swordFrame.X = (currentFrame - ATTACK_FIRST_FRAME) * swordFrameWidth;
                    break;
            }
            if (ninjaUpdate.State == NinjaState.Running)
            {
                // Running draws only from the run sheet, with no trails, sword or shield.
                ninjaFrame.X = currentFrame * ninjaRunFrameWidth;
                Globals.SpriteBatch.Draw(ninjaRun, owner.AbsoloutePosition, ninjaFrame, blendColorAlpha,
                    owner.AbsolouteRotation, spriteOrigin, scale, mirroring, depth);
            }
            else
            {
                ninjaFrame.X = currentFrame * ninjaFrameWidth;

                // Trails are offset against the movement by 1/100 of the speed. With HSpeed 200
                // and VSpeed 0, trailDiff is (2, 0) and the copies sit 2, 4 and 6 pixels behind.
                trailDiff = new Vector2(ninjaUpdate.HSpeed, ninjaUpdate.VSpeed) / 100;

                // Draw Trailing effects before so they go behind
                Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition - (trailDiff * 3), ninjaFrame, TRAIL_3_COLOR, owner.AbsolouteRotation,
                    spriteOrigin, scale, mirroring, depth + 0.0001f);

                Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition - (trailDiff * 2), ninjaFrame, TRAIL_2_COLOR, owner.AbsolouteRotation,
                    spriteOrigin, scale, mirroring, depth + 0.0001f);

                Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition - trailDiff, ninjaFrame, TRAIL_1_COLOR, owner.AbsolouteRotation,
                    spriteOrigin, scale, mirroring, depth + 0.0001f);

                // And I have to use the main sprite origin for the ninja sprite.
                Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, ninjaFrame, blendColorAlpha, owner.AbsolouteRotation, spriteOrigin,
                    scale, mirroring, depth);


                // If we are attacking then draw the swordFrame
                if (ninjaUpdate.State == NinjaState.Attack)
                {
                    // The sword shares the body's origin and mirroring, shifted 16 pixels up and
                    // left.
                    Globals.SpriteBatch.Draw(swordSprite, owner.AbsoloutePosition - NINJA_SWORD_OFFSET, swordFrame, blendColorAlpha,
                        owner.AbsolouteRotation, spriteOrigin, scale, mirroring, depth);
                }

                // The shield timer only counts down outside Running, since this whole branch is
                // skipped while running.
                if (Globals.ShieldOn)
                {
                    shurikenTimer -= secPassed;
                    // With more than 2 s left the shurikens always show. Below that they show only
                    // when the timer over 0.2 truncates to an even number, so they blink every 0.2
                    // s: 1.3 gives 6 and shows, 1.5 gives 7 and hides.
                    if ((int)(shurikenTimer / 0.2) % 2 == 0 || shurikenTimer > 2)
                    {
                        // Shield is upside
                        Globals.SpriteBatch.Draw(shurikenSprite, owner.AbsoloutePosition + new Vector2(16 + shieldRotation.X, 16 + shieldRotation.Y), null, Color.DarkGray,
                        shurikenRotation, new Vector2(8, 8), Vector2.One, mirroring, depth);


                        // Shield is rightside
                        Globals.SpriteBatch.Draw(shurikenSprite, owner.AbsoloutePosition + new Vector2(16 - shieldRotation.Y, 16 + shieldRotation.X), null, Color.DarkGray,
                        shurikenRotation, new Vector2(8, 8), Vector2.One, mirroring, depth);


                        // Shield is downside
                        Globals.SpriteBatch.Draw(shurikenSprite, owner.AbsoloutePosition + new Vector2(16 - shieldRotation.X, 16 - shieldRotation.Y), null, Color.DarkGray,
                        shurikenRotation, new Vector2(8, 8), Vector2.One, mirroring, depth);


                        // Shield is leftside
                        Globals.SpriteBatch.Draw(shurikenSprite, owner.AbsoloutePosition + new Vector2(16 + shieldRotation.Y, 16 - shieldRotation.X), null, Color.DarkGray,
                        shurikenRotation, new Vector2(8, 8), Vector2.One, mirroring, depth);
                    }
                    // Shield rotation
                    Matrix shieldMatrix = Matrix.CreateRotationZ(shieldRotationSpeed * secPassed);
                    // The four shurikens sit at this offset and its 90, 180 and 270 degree turns
                    // around a point 16 pixels in from the ninja's position, so rotating it about
                    // Z moves all of them.
                    shieldRotation = Vector3.Transform(shieldRotation, shieldMatrix);

                    shurikenRotation += shurikenRotationSpeed * secPassed;

                    // When time runs out, the global shield flag is cleared and the timer refilled
                    // for the next shield.
                    if (shurikenTimer < 0)
                    {
                        shurikenTimer = 6;
                        Globals.ShieldOn = false;
                    }
                }
            }
            // Markers for a ninja off the top or bottom use its x at a fixed screen height, and
            // only in Start and Running.
            if (owner.AbsoloutePosition.Y < -32)
            {
                if (ninjaUpdate.State == NinjaState.Start || ninjaUpdate.State == NinjaState.Running)
                {
                    Globals.SpriteBatch.Draw(ninjaOffscreenUp, new Vector2(owner.AbsoloutePosition.X, 144), null, blendColorAlpha,
                        0, ninjaOffscreenOrigin, 1f, SpriteEffects.None, 0);
                }
            }
            else if (owner.AbsoloutePosition.Y > Globals.SCREEN_HEIGHT)
            {
                if (ninjaUpdate.State == NinjaState.Start || ninjaUpdate.State == NinjaState.Running)
                {
                    Globals.SpriteBatch.Draw(ninjaOffscreenDown, new Vector2(owner.AbsoloutePosition.X, 618), null, blendColorAlpha,
                        0, ninjaOffscreenOrigin, 1f, SpriteEffects.None, 0);
                }
            }
        }
    }
}
