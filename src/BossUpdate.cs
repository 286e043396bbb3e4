/*
 * Drives a boss enemy on a fixed loop: it sweeps between two x bounds at the top of the level, and
 * after four wall touches it waits one second. It then dives along a four-node path to the
 * opposite top corner, dropping flames, and starts sweeping again. Independently, two child hand
 * items swing in opposite directions and fire a plasma projectile at the end of each swing. Hits
 * arrive through ReceiveMessage, which starts a flashing cooldown that Update counts down and
 * updates a health bar. On the last hit it gives the boss and hands gravity modules and stops
 * Update for good.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace NinjaGuardian
{
    /// <summary>
    /// This update module is for the Boss's behaviour.
    /// </summary>
    public class BossUpdate : UpdateModule
    {
        #region Boundaries
        /// <summary>
        /// Left and right limits of the horizontal sweep, and the height it happens at; the path
        /// nodes reuse them, so each dive starts and ends on a sweep corner.
        /// </summary>
        private const float LEFTBOUNDARY = 64;
        private const float RIGHTBOUNDARY = 272;
        private const float TOPBOUNDARY = -672;
        #endregion
        /// <summary>
        /// Sweep direction, +1 right or -1 left; besides moving the boss, it picks which of the two
        /// paths phase 4 builds.
        /// </summary>
        private int direction;

        #region Mode changers
        /// <summary>
        /// Phase counter: 0 to 3 are the four horizontal legs, 4 builds the path movement, 5 waits
        /// and 6 follows the path; Update advances it in that order and phase 6 sends it back to 0.
        /// </summary>
        private int bossMoveState;
        /// <summary>
        /// Flash steps left after a hit; while nonzero, further hits are ignored. ReceiveMessage
        /// sets it to 5 and Update lowers it by one every 0.05 s.
        /// </summary>
        private int damagedMode;
        /// <summary>
        /// Counts Update calls during the dive so a flame spawns on every third one.
        /// </summary>
        private int flameTrailCounter;
        #endregion

        #region Timers
        private float delayTimer;
        /// <summary>
        /// Time until the next flash step. It only decreases while damagedMode is nonzero and is
        /// reset to 0.05 after each step, so every hit starts from a full 0.05 s.
        /// </summary>
        private float damageTimer;
        /// <summary>
        /// Pause left after a finished swing before the hands move again.
        /// </summary>
        private float handTimer;
        #endregion

        // Movement speed
        private float speed;

        #region Paths
        /// <summary>
        /// Dive path from the left top corner to the right one, and its mirror built from the same
        /// four nodes, so a dive ends at the corner opposite where it began.
        /// </summary>
        private Path bossPath;
        private Path bossPathReverse;
        private PathMovement bossPathMovement;
        #endregion

        private int health;

        #region Hands
        private SceneItem leftHand;
        private SceneItem rightHand;
        /// <summary>
        /// True while the left hand travels down and the right one up; flips at the end of each
        /// swing.
        /// </summary>
        private bool leftHandMoveDown;
        private float handMoveSpeed;
        /// <summary>
        /// 0 until the firing sprite has been triggered in the current swing, then 1, so that
        /// message is sent once per swing.
        /// </summary>
        private int changeHandSprite;
        #endregion

        private SceneItem healthDisplay;
        /// <summary>
        /// Once set, Update does nothing; damagedMode then stays at 5, so ReceiveMessage also
        /// ignores any later hit.
        /// </summary>
        private bool bossDead;

        public BossUpdate(SceneItem owner, float speed, float handSpeed, int health)
            : base(owner)
        {
            this.damagedMode = 0;
            // Starts at the left top corner with direction 1, so the first leg moves right.
            owner.Position = new Vector2(LEFTBOUNDARY, TOPBOUNDARY);
            this.direction = 1;
            this.bossMoveState = 0;
            this.delayTimer = 0;
            this.damageTimer = 0.05f;
            this.speed = speed;
            this.health = health;


            this.flameTrailCounter = 0;

            //Creating the Boss path
            Vector2 topLeft = new Vector2(107, -500);
            Vector2 topRight = new Vector2(229, -500);
            // The path drops from the left corner to two lower points at y -500 and climbs back to
            // the right corner; the second list visits the same nodes backwards.
            List<Vector2> nodes = new List<Vector2>();
            nodes.Add(new Vector2(LEFTBOUNDARY, TOPBOUNDARY));
            nodes.Add(topLeft);
            nodes.Add(topRight);
            nodes.Add(new Vector2(RIGHTBOUNDARY, TOPBOUNDARY));
            bossPath = new Path(nodes);

            // Reverse of the path
            nodes = new List<Vector2>();
            nodes.Add(new Vector2(RIGHTBOUNDARY, TOPBOUNDARY));
            nodes.Add(topRight);
            nodes.Add(topLeft);
            nodes.Add(new Vector2(LEFTBOUNDARY, TOPBOUNDARY));
            bossPathReverse = new Path(nodes);


            // Hands are children of the boss, so their positions are relative to it; they start at
            // opposite ends of the swing, left at y 16 and right at y 56.
            this.leftHand = new SceneItem(Globals.Game, new Vector2(-32, 16), 0, owner);
            leftHand.AttachModule(new BossHandDraw(leftHand, Globals.Content.Load<Texture2D>("Textures\\boss_left_hand")));
            // Both hands load the same texture, so only the left one is mirrored.
            leftHand.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;

            this.rightHand = new SceneItem(Globals.Game, new Vector2(64, 56), 0, owner);
            rightHand.AttachModule(new BossHandDraw(rightHand, Globals.Content.Load<Texture2D>("Textures\\boss_left_hand")));
            this.leftHandMoveDown = true;
            this.handMoveSpeed = handSpeed;
            this.changeHandSprite = 0;
            this.handTimer = 0f;
            // The health bar hangs off the UI root rather than the boss; ReceiveMessage notifies
            // it of each hit and destroys it on death.
            this.healthDisplay = ObjectFactory.CreateBossHealthBar(health);
            SceneItem.UiRoot.AddChild(healthDisplay);
        }

        public override void Update(GameTime gameTime)
        {
            if (!bossDead)
            {
                float secPassed = (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Hand movement
                if (handTimer > 0)
                {
                    handTimer -= secPassed;
                }
                else
                {
                    // The hands move at equal speed in opposite directions between y 16 and 56, so
                    // their y values always add up to 72. With handMoveSpeed 80, a 40-unit swing
                    // takes 0.5 s and is followed by the 0.5 s pause.
                    if (leftHandMoveDown)
                    {
                        leftHand.PositionY += handMoveSpeed * secPassed;
                        rightHand.PositionY -= handMoveSpeed * secPassed;
                        // Once the hand moving down passes 45, its draw module gets
                        // BossShootPlasma ahead of the shot; the flag limits this to once per
                        // swing.
                        if (changeHandSprite == 0 && leftHand.PositionY > 45)
                        {
                            changeHandSprite = 1;
                            this.leftHand.DrawModule.ReceiveMessage(new Message(MessageInfo.BossShootPlasma, this));
                        }
                        // Either hand passing its endpoint ends the swing. Both are clamped so a
                        // long frame's overshoot does not build up. Then the swing flips, a plasma
                        // projectile spawns at the hand that moved down, and the pause starts.
                        if ((leftHand.PositionY > 56 || rightHand.PositionY < 16))
                        {
                            rightHand.PositionY = 16;
                            leftHand.PositionY = 56;
                            leftHandMoveDown = false;
                            SceneItem projectile = ObjectFactory.CreateProjectile(ProjectileType.Plasma);
                            projectile.AbsoloutePosition = leftHand.AbsoloutePosition;
                            changeHandSprite = 0;
                            handTimer = 0.5f;
                        }
                    }
                    else
                    {
                        leftHand.PositionY -= handMoveSpeed * secPassed;
                        rightHand.PositionY += handMoveSpeed * secPassed;
                        if (changeHandSprite == 0 && rightHand.PositionY > 45)
                        {
                            changeHandSprite = 1;
                            this.rightHand.DrawModule.ReceiveMessage(new Message(MessageInfo.BossShootPlasma, this));
                        }
                        if ((rightHand.PositionY > 56 || leftHand.PositionY < 16))
                        {
                            leftHand.PositionY = 16;
                            rightHand.PositionY = 56;
                            leftHandMoveDown = true;
                            SceneItem projectile = ObjectFactory.CreateProjectile(ProjectileType.Plasma);
                            projectile.AbsoloutePosition = rightHand.AbsoloutePosition;
                            changeHandSprite = 0;
                            handTimer = 0.5f;
                        }
                    }
                }

                // Managing damage
                if (damagedMode > 0)
                {
                    damageTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (damageTimer < 0)
                    {
                        // From 5, the steps go 4, 3, 2, 1, 0, giving normal, hit, normal, hit,
                        // normal; together with the hit sprite set in ReceiveMessage, the boss
                        // flashes for 0.25 s.
                        damagedMode--;
                        if (damagedMode % 2 != 0)
                        {
                            owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                        }
                        else
                        {
                            owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                        }

                        // The tag returns from hitboss to boss only when the flashing ends.
                        if (damagedMode == 0)
                        {
                            owner.Tag = new string("boss".ToCharArray());
                        }
                        damageTimer = 0.05f;
                    }
                }

                // Handles Boss' movement.
                float move;
                // Phases 0 to 3 share one leg handler, and each wall touch clamps, reverses and
                // advances. From the left corner the legs end right, left, right, left, so phase 4
                // is reached on the left with direction 1. After a dive, the next cycle ends on
                // the right with direction -1.
                switch (bossMoveState)
                {
                    // moving left or right
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                        move = speed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                        owner.PositionX += move * direction;
                        if (owner.PositionX > RIGHTBOUNDARY)
                        {
                            owner.PositionX = RIGHTBOUNDARY;
                            direction = -1;
                            bossMoveState++;
                        }
                        else if (owner.PositionX < LEFTBOUNDARY)
                        {
                            owner.PositionX = LEFTBOUNDARY;
                            direction = 1;
                            bossMoveState++;
                        }
                        break;
                    // creates the pathMovement
                    case 4:
                        // Direction here tells which corner the boss is on, so the path starting
                        // there is chosen; the dive runs at 1.5 times the sweep speed.
                        if (direction == 1)
                        {
                            bossPathMovement = new PathMovement(owner, bossPath, Vector2.Zero, speed * 1.5f);
                        }
                        else
                        {
                            bossPathMovement = new PathMovement(owner, bossPathReverse, Vector2.Zero, speed * 1.5f);
                        }
                        bossMoveState++;
                        break;
                    // delaying for a second
                    case 5:
                        // Holds the boss in place for one second before the dive starts.
                        delayTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (delayTimer >= 1)
                        {
                            delayTimer = 0;
                            bossMoveState++;
                        }
                        break;
                    // following the path and leaving a flame trail
                    case 6:
                        // The counter goes 0, 1, 2 and the flame spawns on the call that sees 2.
                        // Flames are parented to the scene root at the boss's current position, so
                        // they stay where they were dropped.
                        if (flameTrailCounter == 2)
                        {
                            flameTrailCounter = 0;
                            SceneItem newestSceneItem = new SceneItem(Globals.Game, owner.Position, 0, SceneItem.Root);

                            newestSceneItem.AttachModule(new DrawModule(newestSceneItem, Globals.Content.Load<Texture2D>("Textures\\boss_flame")));
                            newestSceneItem.AttachModule(new BossFlameUpdate(newestSceneItem, 0.3f, 0.25f));
                            newestSceneItem.DrawModule.Depth = 0.51f;
                        }
                        else
                        {
                            flameTrailCounter++;
                        }

                        bossPathMovement.Update(gameTime);
                        // The dive ends once the boss rises above TOPBOUNDARY at the far corner;
                        // both branches reset to phase 0 and flip direction, so the next sweep
                        // heads back across.
                        if (direction == 1)
                        {
                            if (owner.PositionY < TOPBOUNDARY)
                            {
                                bossMoveState = 0;
                                direction = -1;
                            }
                        }
                        else
                        {
                            if (owner.PositionY < TOPBOUNDARY)
                            {
                                bossMoveState = 0;
                                direction = 1;
                            }
                        }
                        break;
                }
            }
        }

        public override void ReceiveMessage(Message message)
        {
            // Only BossHit counts, and only while no flash runs, which gives a 0.25 s window
            // during which the owner's tag is hitboss.
            if (message.MessageInfo == MessageInfo.BossHit && this.damagedMode == 0)
            {
                this.health--;
                this.damagedMode = 5;
                owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                healthDisplay.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                Globals.Audio.PlaySoundEffect("snd_hit");
                Globals.Input.VibrateController(0.0f, 0.4f, 0.175f);
                owner.Tag = new string("hitboss".ToCharArray());
                // Health is checked for exactly zero. On death the sender of the hit is told, the
                // health bar is removed and Update stops. The body gets a gravity push along the
                // vector from the ninja to the boss plus a spin, and the hands are thrown
                // sideways.
                if (health == 0)
                {
                    owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                    message.Sender.ReceiveMessage(new Message(MessageInfo.BossDead, this));
                    healthDisplay.Destroy(false);
                    healthDisplay = null;
                    bossDead = true;
                    owner.AttachModule(new GravityUpdate(owner, new Vector2(owner.PositionX - Globals.Ninja.PositionX, owner.PositionY - Globals.Ninja.PositionY), 300, 200, false));
                    owner.AttachModule(new RotationUpdate(owner, 540));
                    // In SpriteBatch drawing, a sprite origin of (32, 32) shifts the image up and
                    // left by that amount, so the position moves by the same offset to keep the
                    // boss in place while it spins about that point.
                    owner.DrawModule.SpriteOrigin = new Vector2(32, 32);
                    owner.PositionX += 32;
                    owner.PositionY += 32;

                    leftHand.AttachModule(new GravityUpdate(leftHand, new Vector2(-1, 0), 200, 0, false));
                    leftHand.DrawModule.SpriteOrigin = new Vector2(16, 16);
                    rightHand.AttachModule(new GravityUpdate(rightHand, new Vector2(1, 0), 200, 0, false));
                    rightHand.DrawModule.SpriteOrigin = new Vector2(16, 16);
                }
            }
            // Every message, handled or not, is passed on to the base module.
            base.ReceiveMessage(message);
        }
    }
}
