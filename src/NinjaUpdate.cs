/*
 * Drives the player character as a state machine over NinjaState. Before launch, the stick walks
 * it along the ground and a fresh A press launches it. Airborne, it falls under gravity, can
 * attack, raise a shield and double jump, and pauses briefly on platforms before bouncing off; it
 * ends either dead on reaching Y 0 or rising past the level top into Finish, and both wait for A
 * to change room. Update dispatches per state; MoveNinja integrates speed, RepositionNinja applies
 * it to the owner and MoveLevel scrolls SceneItem.Root against it. ReceiveMessage turns collision
 * messages into state and speed changes, and counters and flags are shared through Globals and
 * ScoreKeeper.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class NinjaUpdate : UpdateModule
    {
        /// <summary>
        /// Y grows downward here: JUMP_SPEED is negative (up) and the ground is Y 0. So GRAVITY
        /// adds to vSpeed every second, and TERMINAL_VELOCITY caps only the falling speed.
        /// </summary>
        private const float GRAVITY = 1500.0f;
        private const float TERMINAL_VELOCITY = 1500.0f;
        private const float SPEED = 600.0f;
        /// <summary>
        /// Multiplies hSpeed (the square root of the distance to moveTowards) into pixels per
        /// second in RepositionNinja; for example, a target 100 px away gives hSpeed 10, and 10 *
        /// 10 = 100 px/s.
        /// </summary>
        private const float NINJA_SPEED = 10.0f;
        private const float JUMP_SPEED = -900.0f;
        private const float HIT_SPEED = 100.0f;
        /// <summary>
        /// CheckAttack sets attack to ATTACK_SPEED and MoveNinja counts it down. The Attack state
        /// ends once attack drops below ATTACK_LENGTH, giving about 0.133 s of attack, then another
        /// 0.133 s in which attack is above zero and CheckAttack refuses a new one.
        /// </summary>
        private const float ATTACK_SPEED = 0.266666667f;
        private const float ATTACK_LENGTH = 0.133333334f;
        /// <summary>
        /// landTime is preset to one of these on touching a platform, and Land re-launches once
        /// landTime exceeds LAND_LENGTH. A preset of 0.25 re-launches on the next frame with
        /// elapsed time; a preset of 0.13 holds for about 0.12 s.
        /// </summary>
        private const float LAND_LENGTH = 0.25f;
        private const float SMALL_LAND_LENGTH = 0.13f;
        private const float RUN_SPEED = 200.0f;

        /// <summary>
        /// Horizontal target X that the stick pushes around while airborne; it is kept within
        /// -100..500.
        /// </summary>
        private float moveTowards;
        private float hSpeed;
        private float vSpeed;
        private float attack;
        private float landTime;
        private NinjaState ninjaState;
        /// <summary>
        /// 1 or -1 from the stick. In the air it is 0 when the stick is centered, which zeroes
        /// hSpeed.
        /// </summary>
        private int direction;
        private Room nextRoom;
        /// <summary>
        /// Seconds left before the Finish state accepts A. It counts down every Finish frame and
        /// can go negative.
        /// </summary>
        private float finishTimer;

        /// <summary>
        /// Both tables are indexed by (int)Globals.LevelDirection, so that value must lie in 0..4.
        /// This one gives the ninja's start offset within its parent; the next gives the parent's
        /// start position.
        /// </summary>
        private readonly Vector2[] NINJA_START_POSITION = new Vector2[]
        {
            new Vector2(16.0f, 0.0f),
            new Vector2(16.0f, 0.0f),
            new Vector2(0.0f, 0.0f),
            new Vector2(0.0f, 0.0f),
            new Vector2(200.0f, 0.0f)
        };

        private readonly Vector2[] LEVEL_START_POSITION = new Vector2[]
        {
            new Vector2(0.0f, 480.0f),
            new Vector2(0.0f, 240.0f),
            new Vector2(1120.0f, 480.0f),
            new Vector2(128.0f, 480.0f),
            new Vector2(0, 784.0f)
        };

        public NinjaUpdate(SceneItem owner, Room nextRoom)
            : base(owner)
        {
            // Publishes the owner through Globals.Ninja. owner.Parent must already exist, as it is
            // positioned below.
            Globals.Ninja = owner;
            direction = 1;

            if (StateService.CurrentRoom != Room.ArcadeSeven)
            {
                owner.Position = NINJA_START_POSITION[(int)Globals.LevelDirection];
            }
            else
            {
                // ArcadeSeven starts the ninja far above its parent at Y -848, and launch there
                // uses a downward HIT_SPEED instead of a jump.
                owner.Position = new Vector2(200.0f, -848);
            }
            owner.Parent.Position = LEVEL_START_POSITION[(int)Globals.LevelDirection];
            // Starting the target at the current X means the first airborne frame has no sideways
            // pull.
            moveTowards = owner.PositionX;
            attack = 0.0f;
            hSpeed = 0.0f;
            vSpeed = 0.0f;
            ninjaState = NinjaState.Start;
            this.nextRoom = nextRoom;
        }

        public override void Update(GameTime gameTime)
        {
            switch (ninjaState)
            {
                case NinjaState.Start:
                case NinjaState.Running:
                    // The prompt is re-sent every frame until launch, then cleared with
                    // DisplayText.None.
                    ObjectFactory.ShowMessage(DisplayText.StartLevel);
                    MoveNinjaStart(gameTime);

                    // Launch happens on a fresh A press (down now, up on the previous reading).
                    // NinjaAbilitiesEnabled gates the shields and double jumps below.
                    if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
                    {
                        ninjaState = NinjaState.Jump;
                        Globals.NinjaAbilitiesEnabled = true;

                        if (StateService.CurrentRoom != Room.ArcadeSeven)
                        {
                            vSpeed = JUMP_SPEED;
                        }
                        else
                        {
                            vSpeed = HIT_SPEED;
                        }

                        ObjectFactory.ShowMessage(DisplayText.None);
                    }
                    break;
                // On A the room is left: endless rooms go to the leaderboard, and all others
                // reload the current room with RestartLevelScore set.
                case NinjaState.Dead:
                    ObjectFactory.ShowMessage(DisplayText.FinishLevel);

                    if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
                    {
                        ScoreKeeper.NinjaDeath();

                        if (StateService.CurrentRoom == Room.EndlessOne ||
                            StateService.CurrentRoom == Room.EndlessTwo ||
                            StateService.CurrentRoom == Room.EndlessThree ||
                            StateService.CurrentRoom == Room.EndlessFour ||
                            StateService.CurrentRoom == Room.EndlessFive ||
                            StateService.CurrentRoom == Room.EndlessSix)
                        {
                            StateService.TransitionRoom(Room.Leaderboard);
                        }
                        else
                        {
                            StateService.TransitionRoom(StateService.CurrentRoom);
                            Globals.RestartLevelScore = true;
                        }
                    }
                    break;
                case NinjaState.Jump:
                case NinjaState.Fall:
                    MoveNinja(gameTime);
                    // Runs after MoveNinja, so an attack begun this frame starts counting down on
                    // the next MoveNinja call.
                    CheckAttack();
                    ScoreKeeper.UpdateCompletionTime(gameTime);

                    // A shield needs the trigger pressed this frame, no shield already active and
                    // at least one shield in stock; the Land case repeats the same test.
                    if (Globals.Input.CurrentIsDown(Buttons.LeftTrigger) &&
                    Globals.Input.PrevIsUp(Buttons.LeftTrigger) && !Globals.ShieldOn && Globals.NumberOfShields > 0 && Globals.NinjaAbilitiesEnabled)
                    {
                        Globals.ShieldOn = true;
                        Globals.NumberOfShields--;
                    }

                    // Double jump sets vSpeed to -1170 (JUMP_SPEED * 1.3) whatever it was. It also
                    // spawns a darkened, stretched cloud from CreateDeadPlatform 12 px right of
                    // the ninja, with a DirectionalMovement attached; the Attack case repeats this
                    // block.
                    if (Globals.Input.CurrentIsDown(Buttons.RightTrigger) &&
                        Globals.Input.PrevIsUp(Buttons.RightTrigger) && Globals.NumberOfDoubleJumps > 0 && Globals.NinjaAbilitiesEnabled)
                    {
                        vSpeed = JUMP_SPEED * 1.3f;
                        ninjaState = NinjaState.Jump;
                        Globals.Audio.PlaySoundEffect("snd_smokeBomb");
                        Globals.NumberOfDoubleJumps--;

                        SceneItem platform = ObjectFactory.CreateDeadPlatform(new Vector2(owner.PositionX + 12.0f, owner.PositionY), PlatformType.Cloud);
                        platform.DrawModule.Depth = 0.19f;
                        platform.DrawModule.Scale = new Vector2(0.8f, 1.8f);
                        platform.DrawModule.BlendColorAlpha = new Color(0.25f, 0.25f, 0.25f, 1.0f);
                        platform.AttachModule(new DirectionalMovement(platform, -90.0f, 0.0f, 500.0f));
                        SceneItem.Root.AddChild(platform);
                    }

                    // The level ends when the ninja rises past -LevelLength, except on Still
                    // levels. Vertical levels then fix Root's Y at LevelLength + 480.
                    if (owner.PositionY < -Globals.LevelLength && Globals.LevelDirection != LevelDirection.Still)
                    {
                        ninjaState = NinjaState.Finish;
                        ObjectFactory.ShowMessage(DisplayText.FinishLevel);

                        if (Globals.LevelDirection == LevelDirection.Up || Globals.LevelDirection == LevelDirection.Down)
                        {
                            SceneItem.Root.PositionY = Globals.LevelLength + 480.0f;
                        }
                    }
                    break;
                case NinjaState.Land:
                    landTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    ScoreKeeper.UpdateCompletionTime(gameTime);

                    // There is no MoveNinja call here, so the ninja hangs in place and attack does
                    // not count down while landing. On expiry it re-launches with a full jump.
                    if (landTime > LAND_LENGTH)
                    {
                        landTime = 0.0f;
                        ninjaState = NinjaState.Jump;
                        vSpeed = JUMP_SPEED;
                    }

                    if (Globals.Input.CurrentIsDown(Buttons.LeftTrigger) &&
                        Globals.Input.PrevIsUp(Buttons.LeftTrigger) && !Globals.ShieldOn && Globals.NumberOfShields > 0 && Globals.NinjaAbilitiesEnabled)
                    {
                        Globals.ShieldOn = true;
                        Globals.NumberOfShields--;
                    }
                    break;
                case NinjaState.Attack:
                    MoveNinja(gameTime);
                    ScoreKeeper.UpdateCompletionTime(gameTime);

                    // MoveNinja has already reduced attack this frame. Crossing below
                    // ATTACK_LENGTH drops the state to Fall and clears the global attack flag.
                    if (attack < ATTACK_LENGTH)
                    {
                        ninjaState = NinjaState.Fall;
                        Globals.NinjaAttack = false;
                    }

                    if (Globals.Input.CurrentIsDown(Buttons.RightTrigger) &&
                        Globals.Input.PrevIsUp(Buttons.RightTrigger) && Globals.NumberOfDoubleJumps > 0 && Globals.NinjaAbilitiesEnabled)
                    {
                        vSpeed = JUMP_SPEED * 1.3f;
                        ninjaState = NinjaState.Jump;
                        Globals.Audio.PlaySoundEffect("snd_smokeBomb");
                        Globals.NumberOfDoubleJumps--;

                        SceneItem platform = ObjectFactory.CreateDeadPlatform(new Vector2(owner.PositionX + 12.0f, owner.PositionY), PlatformType.Cloud);
                        platform.DrawModule.Depth = 0.19f;
                        platform.DrawModule.Scale = new Vector2(0.8f, 1.8f);
                        platform.DrawModule.BlendColorAlpha = new Color(0.25f, 0.25f, 0.25f, 1.0f);
                        platform.AttachModule(new DirectionalMovement(platform, -90.0f, 0.0f, 500.0f));
                        SceneItem.Root.AddChild(platform);
                    }
                    break;
                case NinjaState.Finish:
                    // Rises at 900 px/s through RepositionNinja's Finish branch, which moves only
                    // the ninja and not the level, until its absolute Y passes -96. Only then, and
                    // once finishTimer has run out, is A accepted.
                    if (owner.AbsoloutePosition.Y > -96.0f)
                    {
                        vSpeed = JUMP_SPEED;
                        RepositionNinja(gameTime);
                    }
                    else if (finishTimer <= 0.0f)
                    {
                        ObjectFactory.ShowMessage(DisplayText.FinishLevel);

                        if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
                        {
                            ScoreKeeper.FinishLevel();
                            StateService.TransitionRoom(nextRoom);
                        }
                    }
                    // Counts down even while rising, so the 1.75 s DemonBossDead delay overlaps
                    // the ascent. Entering Finish from the level-top check leaves it at its
                    // default 0, so there is no extra wait.
                    finishTimer -= (float)gameTime.ElapsedGameTime.TotalSeconds;
                    break;
            }

            // Snap to pixels
            owner.PositionX = (float)Math.Round(owner.PositionX);
        }

        private void CheckAttack()
        {
            // Only called from Jump and Fall, so an attack cannot start from Attack, Land or
            // before launch.
            if (attack == 0 && Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
            {
                attack = ATTACK_SPEED;
                ninjaState = NinjaState.Attack;
                Globals.Audio.PlaySoundEffect("snd_attack");
                Globals.NinjaAttack = true;
                ScoreKeeper.NinjaAttacked();
            }
        }

        private void MoveNinjaStart(GameTime gameTime)
        {
            // The stick has a dead zone of 0.2; inside it the ninja stands still in Start.
            if (Math.Abs(Globals.Input.CurrentThumbPosition(Thumbstick.Left).X) > 0.2f)
            {
                direction = Globals.Input.CurrentThumbPosition(Thumbstick.Left).X > 0.2f ? 1 : -1;
                // Unlike in MoveNinja, hSpeed here is already the pixels for this frame and is
                // added straight to X: full right gives 200 px/s.
                hSpeed = RUN_SPEED * Globals.Input.CurrentThumbPosition(Thumbstick.Left).X *
                    (float)gameTime.ElapsedGameTime.TotalSeconds;
                ninjaState = NinjaState.Running;
            }
            else
            {
                ninjaState = NinjaState.Start;
                hSpeed = 0.0f;
            }

            // Only vertical and Still levels let the ninja walk before launch. On Left and Right
            // levels the stick only changes state and direction.
            switch (Globals.LevelDirection)
            {
                case LevelDirection.Up:
                case LevelDirection.Down:
                case LevelDirection.Still:
                    owner.PositionX = MathHelper.Clamp(owner.PositionX + hSpeed, 16.0f, 336.0f);

                    // Standing against either clamp edge counts as Start, not Running, even with
                    // the stick held.
                    if (owner.PositionX == 16.0f || owner.PositionX == 336.0f)
                    {
                        ninjaState = NinjaState.Start;
                    }
                    break;
            }
        }

        private void MoveNinja(GameTime gameTime)
        {
            if (Globals.Input.CurrentThumbPosition(Thumbstick.Left).X != 0.0f)
            {
                direction = Globals.Input.CurrentThumbPosition(Thumbstick.Left).X > 0.0f ? 1 : -1;
            }
            else
            {
                direction = 0;
            }

            // Not scaled by frame time: a full stick moves the target 600 px per frame.
            moveTowards += Globals.Input.CurrentThumbPosition(Thumbstick.Left).X * SPEED;

            // The sign of hSpeed comes from direction, not from which side the target lies on. So
            // the speed follows the stick's direction, and a centered stick gives 0.
            if (moveTowards - owner.PositionX > 0.0f)
            {
                hSpeed = (float)Math.Sqrt(moveTowards - owner.PositionX) * direction;
            }
            else
            {
                hSpeed = (float)Math.Sqrt(owner.PositionX - moveTowards) * direction;
            }

            // Clamped after hSpeed is computed, so the bound applies to the target only from the
            // next frame on.
            moveTowards = MathHelper.Clamp(moveTowards, -100.0f, 500.0f);
            vSpeed += GRAVITY * (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (vSpeed > TERMINAL_VELOCITY)
            {
                vSpeed = TERMINAL_VELOCITY;
            }

            // An ongoing attack keeps its state; otherwise the sign of vSpeed picks Fall (moving
            // down) or Jump.
            if (ninjaState != NinjaState.Attack)
            {
                if (vSpeed > 0.0f)
                {
                    ninjaState = NinjaState.Fall;
                }
                else
                {
                    ninjaState = NinjaState.Jump;
                }
            }

            RepositionNinja(gameTime);

            // Check if the ninja has hit the ground
            if (owner.PositionY > 0.0f)
            {
                // On vertical levels Root gets back the distance the ninja sank below 0,
                // offsetting that much of this frame's scroll from MoveLevel. Then the ninja is
                // put on Y 0 and marked dead.
                if (Globals.LevelDirection == LevelDirection.Up || Globals.LevelDirection == LevelDirection.Down)
                {
                    SceneItem.Root.PositionY += owner.PositionY;
                }

                owner.PositionY = 0.0f;
                ninjaState = NinjaState.Dead;

                // The rumble grows with the best height up to 6000: at 3000 it is strength 0.75
                // for 0.45 s, and at 6000 or more it is 1.0 for 0.575 s.
                float extraStrength = 0.5f * Math.Min(1f, ScoreKeeper.HighestHeight / 6000.0f);
                float extraDuration = 0.25f * Math.Min(1f, ScoreKeeper.HighestHeight / 6000.0f);
                Globals.Input.VibrateController(0.5f + extraStrength, 0.5f + extraStrength, 0.325f + extraDuration);

                ObjectFactory.ShowMessage(DisplayText.FinishLevel);

                if (StateService.CurrentRoom != Room.ArcadeSix && StateService.CurrentRoom != Room.ArcadeSeven && StateService.CurrentRoom != Room.ArcadeNine)
                {
                    Globals.Audio.PlaySoundEffect("snd_land");
                }

                vSpeed = 0.0f;
                hSpeed = 0.0f;
            }

            // Clamping to 0 lets the exact attack == 0 test in CheckAttack succeed.
            attack -= (float)gameTime.ElapsedGameTime.TotalSeconds;
            if (attack < 0.0f)
            {
                attack = 0.0f;
            }
        }

        // Calculate the ninja's position, then correct the level's position if it needs to move
        private void RepositionNinja(GameTime gameTime)
        {
            // Finish moves only the ninja's Y, with no X clamp, no height record and no level
            // scroll.
            if (ninjaState == NinjaState.Finish)
            {
                if (owner.AbsoloutePosition.Y >= -96.0f)
                {
                    owner.PositionY += vSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                }
                return;
            }

            switch (Globals.LevelDirection)
            {
                case LevelDirection.Up:
                case LevelDirection.Down:
                case LevelDirection.Still:
                    // X is clamped to 0..368 on these levels, and height is recorded as -Y because
                    // up is negative.
                    owner.PositionX = MathHelper.Clamp(owner.PositionX +
                        hSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds * NINJA_SPEED, 0.0f, 368.0f);
                    owner.PositionY += vSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    ScoreKeeper.UpdateHighestHeight(-owner.PositionY);
                    break;
                case LevelDirection.Left:
                case LevelDirection.Right:
                    // Horizontal levels neither clamp X nor record height.
                    owner.PositionX += hSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds * NINJA_SPEED;
                    owner.PositionY += vSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    break;
            }

            MoveLevel(gameTime);
        }

        // Move the level in a level direction if necessary
        private void MoveLevel(GameTime gameTime)
        {
            switch (Globals.LevelDirection)
            {
                case LevelDirection.Up:
                case LevelDirection.Down:
                    // Scrolls Root by the opposite of this frame's ninja displacement, using the
                    // same speed terms as RepositionNinja.
                    SceneItem.Root.PositionY -= vSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds;
                    break;
                case LevelDirection.Left:
                case LevelDirection.Right:
                    SceneItem.Root.PositionX -= hSpeed * (float)gameTime.ElapsedGameTime.TotalSeconds * NINJA_SPEED;
                    break;
                case LevelDirection.Still:
                default:
                    break;
            }
        }

        override public void ReceiveMessage(Message message)
        {
            // No collisions are handled in Start, Finish or Dead, but the message is still
            // destroyed at the end in every case.
            if (ninjaState != NinjaState.Start && ninjaState != NinjaState.Finish && ninjaState != NinjaState.Dead)
            {
                switch (message.MessageInfo)
                {
                    // These four messages are accepted and ignored.
                    case MessageInfo.SlowdownProjectileCollideWithNinja:
                        break;
                    case MessageInfo.BossHit:
                        break;
                    case MessageInfo.BossNormal:
                        break;
                    case MessageInfo.BossAttack:
                        break;
                    case MessageInfo.PlatformCollideWithNinja:
                        if (ninjaState == NinjaState.Jump || ninjaState == NinjaState.Fall || ninjaState == NinjaState.Attack)
                        {
                            // A vSpeed above -5 (slow rising or falling) gives the longer pause;
                            // rising faster re-launches on the next frame.
                            if (vSpeed > -5.0f)
                            {
                                ninjaState = NinjaState.Land;
                                vSpeed = 0.0f;
                                landTime = SMALL_LAND_LENGTH;
                            }
                            else
                            {
                                ninjaState = NinjaState.Land;
                                vSpeed = 0.0f;
                                landTime = LAND_LENGTH;
                            }
                        }
                        // Running leaves here without effect. Every other state that gets this
                        // far, Land included, scores (outside four arcade rooms), plays the jump
                        // sound, rumbles and destroys the platform item passed in MessageParam.
                        if (ninjaState == NinjaState.Finish || ninjaState == NinjaState.Running || ninjaState == NinjaState.Start)
                        {
                            break;
                        }
                        else
                        {
                            if (StateService.CurrentRoom != Room.ArcadeThree && StateService.CurrentRoom != Room.ArcadeSix &&
                                StateService.CurrentRoom != Room.ArcadeSeven && StateService.CurrentRoom != Room.ArcadeNine)
                            {
                                ScoreKeeper.PlatformHit();
                            }
                            Globals.Audio.PlaySoundEffect("snd_jump");
                            Globals.Input.VibrateController(0.0f, 0.25f, 0.15f);
                            ((SceneItem)message.MessageParam).Destroy(true);
                        }
                        break;
                    case MessageInfo.EnemyCollideWithNinja:
                        // An attack or an active shield kills the enemy and bounces the ninja up.
                        // The shield is not used up here and suppresses only the rumble.
                        if (ninjaState == NinjaState.Attack || Globals.ShieldOn)
                        {
                            vSpeed = JUMP_SPEED;
                            ((SceneItem)message.MessageParam).Destroy(true);
                            ScoreKeeper.EnemyKilled();
                            if (!Globals.ShieldOn)
                            {
                                Globals.Input.VibrateController(0.0f, 0.4f, 0.175f);
                            }
                            Globals.Audio.PlaySoundEffect("snd_hit");
                        }
                        else if (ninjaState == NinjaState.Jump || ninjaState == NinjaState.Fall)
                        {
                            // Otherwise, in Jump or Fall, the hit resets the multiplier and pushes
                            // the ninja down by 100 px/s; Land and Running take no effect.
                            ScoreKeeper.PlatformMultiplier = 1;
                            Globals.Input.VibrateController(0.25f, 0.25f, 0.2f);
                            vSpeed += HIT_SPEED;
                        }
                        break;
                    case MessageInfo.ProjectileCollideWithNinja:
                        if (ninjaState == NinjaState.Jump || ninjaState == NinjaState.Fall)
                        {
                            if (!Globals.ShieldOn)
                            {
                                ScoreKeeper.PlatformMultiplier = 1;
                                // Forces at least 100 px/s downward: rising at -600 becomes 100,
                                // while falling at 800 stays 800. The projectile is destroyed even
                                // when the shield blocks this.
                                vSpeed = Math.Max(HIT_SPEED, vSpeed);
                                Globals.Input.VibrateController(0.25f, 0.25f, 0.2f);
                            }
                            ((SceneItem)message.MessageParam).Destroy(true);
                            Globals.Audio.PlaySoundEffect("snd_ninja_hurt");
                        }
                        break;
                    case MessageInfo.BossCollideWithNinja:
                        if (ninjaState == NinjaState.Attack)
                        {
                            // Each break below leaves the foreach, so only the first matching
                            // module is hit. An EllipticalMovement with no DemonLord lets the
                            // search go on, while a stunned DemonLord ends it with no hit.
                            foreach (UpdateModule m in ((SceneItem)message.MessageParam).UpdateModules)
                            {
                                if (m is BossUpdate || m is DemonBossHeadUpdate || m is DemonBossHeadUpdate2)
                                {
                                    SendMessage(new Message(MessageInfo.BossHit, this), m);
                                    ScoreKeeper.EnemyKilled();
                                    vSpeed = JUMP_SPEED;
                                    break;
                                }
                                else if (m is EllipticalMovement)
                                {
                                    if (Globals.DemonLord != null)
                                    {
                                        if (Globals.GetDemonLordUpdate().Stunned)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            SendMessage(new Message(MessageInfo.BossHit, this, message.MessageParam), Globals.GetDemonLordUpdate());
                                            ScoreKeeper.EnemyKilled();
                                            vSpeed = JUMP_SPEED;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else if (ninjaState == NinjaState.Jump || ninjaState == NinjaState.Fall)
                        {
                            ScoreKeeper.PlatformMultiplier = 1;
                            vSpeed += HIT_SPEED;
                            Globals.Input.VibrateController(0.25f, 0.25f, 0.2f);
                        }
                        break;
                    case MessageInfo.MiniBossCollideWithNinja:
                        if (ninjaState == NinjaState.Attack)
                        {
                            // The bounce is applied before searching, so it happens even if no
                            // MiniBossUpdate or EndlessBossUpdate is found.
                            vSpeed = JUMP_SPEED;
                            foreach (UpdateModule m in ((SceneItem)message.MessageParam).UpdateModules)
                            {
                                if (m is MiniBossUpdate || m is EndlessBossUpdate)
                                {
                                    SendMessage(new Message(MessageInfo.BossHit, this), m);
                                    ScoreKeeper.EnemyKilled();
                                    break;
                                }
                            }
                        }
                        else if (ninjaState == NinjaState.Jump || ninjaState == NinjaState.Fall)
                        {
                            ScoreKeeper.PlatformMultiplier = 1;
                            vSpeed += HIT_SPEED;
                            Globals.Input.VibrateController(0.25f, 0.25f, 0.2f);
                        }
                        break;
                    case MessageInfo.BossDead:
                        // Finish is never left from this class, and messages are ignored once in
                        // it.
                        ninjaState = NinjaState.Finish;
                        finishTimer = 0.0f;
                        break;
                    case MessageInfo.DemonBossDead:
                        ninjaState = NinjaState.Finish;
                        // Holds back the A prompt for 1.75 s (see the Finish case in Update).
                        finishTimer = 1.75f;
                        break;
                }

            }

            message.Destroy();
        }

        /// <summary>
        /// Read-only outside; ninjaState changes only through Update and ReceiveMessage.
        /// </summary>
        public NinjaState State
        {
            get {
                return ninjaState;
            }
        }

        public int Direction
        {
            get
            {
                return direction;
            }
        }

        public float HSpeed
        {
            get
            {
                return hSpeed;
            }
        }

        public float VSpeed
        {
            get
            {
                return vSpeed;
            }
        }
    }
}
