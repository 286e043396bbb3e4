/*
 * Controls the bat mini-boss. It sweeps sideways between two X limits while following the ninja
 * vertically, then swoops along a four-point path. Update runs a counter state machine. States 0
 * to 3 are sideways passes, and each wall bounce advances the counter. State 4 builds a swoop from
 * the current height, and state 5 follows it until the boss rises above its start height.
 * ReceiveMessage takes hits: each hit lowers health and starts a blink that Update plays out. At
 * zero health it notifies the sender, removes the health bar, and sets the body and wings falling
 * and spinning.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NinjaGuardian
{
    public class MiniBossUpdate : UpdateModule
    {
        /// <summary>
        /// These X limits end each sideways pass and also form the two ends of the swoop path.
        /// </summary>
        private const float LEFTBOUNDARY = 64, RIGHTBOUNDARY = 272;

        private int direction;
        private int counter;

        /// <summary>
        /// Counts down from 5 in steps of 0.05 seconds while a hit blink plays; zero means the boss
        /// can be hit.
        /// </summary>
        private int damagedMode;
        private float damageTimer;

        private float speed;
        private float maxVerticalSpeed = 500;

        private Path bossPath;
        private PathMovement bossPathMovement;

        private int health;

        private SceneItem healthDisplay;

        private bool bossDead;

        /// <summary>
        /// The target gap in Y between the boss and the ninja during sideways passes.
        /// </summary>
        private float distanceBuffer = 340;

        private float topBoundary;

        private SceneItem leftWing, rightWing;

        #region Constructors
        public MiniBossUpdate(SceneItem owner, float speed, int health)
            : base(owner)
        {
            damagedMode = 0;

            // Starts 340 units lower in Y than the ninja, at the vertical target the sweep keeps.
            owner.Position = new Vector2(128, Globals.Ninja.PositionY - distanceBuffer);
            direction = 1;

            counter = 0;

            damageTimer = 0.05f;

            this.speed = speed;

            this.health = health;
            // The health bar lives under UiRoot, so it is drawn apart from the game scene.
            healthDisplay = ObjectFactory.CreateBossHealthBar(health);
            SceneItem.UiRoot.AddChild(healthDisplay);

            // Passing owner as parent calls AddChild, so each wing moves with the body through
            // AbsoloutePosition.
            rightWing = new SceneItem(Globals.Game, new Vector2(40, -8), 0, owner);
            rightWing.AttachModule(new AnimatedDraw(rightWing, Globals.Content.Load<Texture2D>("Textures\\miniboss_bat_wing"), 8, 4));
            rightWing.DrawModule.Depth = 0.51f;

            leftWing = new SceneItem(Globals.Game, new Vector2(-8, -8), 0, owner);
            leftWing.AttachModule(new AnimatedDraw(leftWing, Globals.Content.Load<Texture2D>("Textures\\miniboss_bat_wing"), 8, 4));
            leftWing.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;
            leftWing.DrawModule.Depth = 0.51f;
        }
        #endregion

        #region Game Loop
        /// <summary>
        /// Moves the boss along its flight pattern and handles its damage flashing.
        /// </summary>
        /// <param name="gameTime"></param>
        public override void Update(GameTime gameTime)
        {
            if (!bossDead)
            {

                float deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

                if (damagedMode > 0)
                {
                    damageTimer -= deltaTime;

                    if (damageTimer < 0)
                    {
                        damagedMode--;

                        // The trace after a hit is 4 normal, 3 hit, 2 normal, 1 hit, 0 normal: two
                        // extra hit frames after the first, spread over 0.25 seconds.
                        if (damagedMode % 2 != 0)
                            owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                        else
                            owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));

                        if (damagedMode == 0)
                        {
                            // The tag returns to its normal string only once the blink has fully
                            // ended.
                            owner.Tag = new string("miniboss".ToCharArray());
                        }

                        damageTimer = 0.05f;
                    }
                }

                switch (counter)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:

                        // States 0 to 3 share this sideways motion; only the number of bounces
                        // differs.
                        owner.PositionX += speed * deltaTime * direction;

                        // Hitting either limit clamps the boss to it, reverses direction and
                        // advances the counter. Starting at X 128 with direction 1, the fourth
                        // bounce lands on the left limit with direction 1, ready for a
                        // left-to-right swoop.
                        if (owner.PositionX > RIGHTBOUNDARY)
                        {
                            owner.PositionX = RIGHTBOUNDARY;
                            direction = -1;
                            counter++;
                        }
                        else if (owner.PositionX < LEFTBOUNDARY)
                        {
                            owner.PositionX = LEFTBOUNDARY;
                            direction = 1;
                            counter++;
                        }

                        // The target Y is ninja Y - 340. Above it, the boss moves toward it by at
                        // most 500 * deltaTime without overshooting (about 8.3 per frame at 60
                        // fps). Between the target and ninja Y + 340, it moves back by at most the
                        // same step. Further away, it jumps to ninja Y + 250.
                        if (owner.PositionY < Globals.Ninja.PositionY - distanceBuffer)
                            owner.PositionY += Math.Min(maxVerticalSpeed * deltaTime, (Globals.Ninja.PositionY - distanceBuffer) - owner.PositionY);
                        else if (owner.PositionY < Globals.Ninja.PositionY + distanceBuffer)
                            owner.PositionY += Math.Max(-maxVerticalSpeed * deltaTime, (Globals.Ninja.PositionY - distanceBuffer) - owner.PositionY); //Moves the boss so that it's a set distance from the ninja.
                        else
                            owner.PositionY = Globals.Ninja.PositionY + 250;
                        break;

                    case 4:

                        // If the ninja's Y is smaller than the boss's, the swoop is skipped and
                        // sweeping restarts with the direction kept.
                        if (Globals.Ninja.PositionY < owner.PositionY)
                        {
                            counter = 0;
                            return;
                        }

                        // The current height becomes both the end height of the path and the exit
                        // line that state 5 checks.
                        topBoundary = owner.PositionY;
                        CreatePath();
                        counter++;

                        break;
                    
                    case 5:

                        // PathMovement moves the owner here, so position is not changed directly
                        // in this state.
                        bossPathMovement.Update(gameTime);

                        // Whichever branch runs, the swoop ends once Y drops below topBoundary.
                        // The direction is then flipped, so the next sweep starts from the end of
                        // the path the boss reached.
                        if (direction == 1)
                        {
                            if (owner.PositionY < topBoundary)
                            {
                                counter = 0;
                                direction = -1;
                            }
                        }
                        else
                        {
                            if (owner.PositionY < topBoundary)
                            {
                                counter = 0;
                                direction = 1;
                            }
                        }

                        break;
                }
            }
        }

        /// <summary>
        /// Builds a four-point path that dips 172 below topBoundary, at X 107 and 229, ordered so
        /// it runs from the boss's current side to the other side.
        /// </summary>
        private void CreatePath()
        {
            Vector2 p2R, p2L;

            p2L = new Vector2(107, topBoundary + 172);
            p2R = new Vector2(229, topBoundary + 172);

            List<Vector2> vectors = new List<Vector2>();

            if (direction == 1)
            {
                vectors.Add(new Vector2(LEFTBOUNDARY, topBoundary));
                vectors.Add(p2L);
                vectors.Add(p2R);
                vectors.Add(new Vector2(RIGHTBOUNDARY, topBoundary));
            }
            else
            {
                vectors = new List<Vector2>();

                vectors.Add(new Vector2(RIGHTBOUNDARY, topBoundary));
                vectors.Add(p2R);
                vectors.Add(p2L);
                vectors.Add(new Vector2(LEFTBOUNDARY, topBoundary));
            }

            bossPath = new Path(vectors);

            // The swoop runs at 1.5 times the sweep speed.
            bossPathMovement = new PathMovement(owner, bossPath, Vector2.Zero, speed * 1.5f);
        }

        public override void ReceiveMessage(Message message)
        {
            if (message.MessageInfo == MessageInfo.BossHit)
            {
                // Hits that arrive while damagedMode is above zero are ignored, which gives a 0.25
                // second window of immunity after each hit.
                if (damagedMode == 0)
                {
                    health--;
                    damagedMode = 5;
                    owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                    healthDisplay.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));

                    //Vibrate the controller and play hit sound
                    Globals.Input.VibrateController(0, 0.4f, 0.175f);
                    Globals.Audio.PlaySoundEffect("snd_hit");
                    owner.Tag = new string("hitminiboss".ToCharArray());

                    if (health == 0)
                    {
                        owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                        // Sends BossDead back to whichever module sent the killing hit.
                        message.Sender.ReceiveMessage(new Message(MessageInfo.BossDead, this));
                        healthDisplay.Destroy(false);
                        healthDisplay = null;
                        bossDead = true;
                        // Once bossDead is set, Update stops steering, and these attached modules
                        // take over the body's motion.
                        owner.AttachModule(new GravityUpdate(owner, new Vector2(owner.PositionX - Globals.Ninja.PositionX, owner.PositionY - Globals.Ninja.PositionY), 300, 200, false));
                        owner.AttachModule(new RotationUpdate(owner, 360));

                        // Moving the origin and the position by the same 32 keeps the sprite where
                        // it was while it rotates about the new origin; the wings do the same with
                        // 16.
                        owner.DrawModule.SpriteOrigin = new Vector2(32, 32);
                        owner.PositionX += 32;
                        owner.PositionY += 32;

                        leftWing.AttachModule(new GravityUpdate(leftWing, new Vector2(owner.PositionX - Globals.Ninja.PositionX - 8, owner.PositionY - Globals.Ninja.PositionY - 8), 100, 50, false));
                        leftWing.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        leftWing.PositionX += 16;
                        leftWing.PositionY += 16;

                        rightWing.AttachModule(new GravityUpdate(rightWing, new Vector2(owner.PositionX - Globals.Ninja.PositionX + 40, owner.PositionY - Globals.Ninja.PositionY - 8), 100, 50, false));
                        rightWing.DrawModule.SpriteOrigin = new Vector2(16, 16);
                        rightWing.PositionX += 16;
                        rightWing.PositionY += 16;

                        // Stores the ninja's Y, negated, in Globals.LevelLength at the moment of
                        // the kill.
                        Globals.LevelLength = -Globals.Ninja.PositionY;
                    }
                }
            }

            // Every message, hit or not, is still passed on to the base module.
            base.ReceiveMessage(message);
        }
        #endregion
    }
}
