/*
 * Drives one head of a multi-headed demon boss through a state machine run from Update: it waits
 * below the screen, rises to the start of a random elliptical path, follows that path while aiming
 * at the ninja, and from time to time alternates between a fireball sweep and a lunge. A hit makes
 * the head blink, takes one point off the health bar and sends the head sinking off screen. The
 * heads share a list given by SetDemonHeads and read each other's UpdateState to regroup, rise
 * together, and keep the survivors' next attacks apart. Neck and draw modules are kept in step by
 * writing neck.headPosition and sending BossHit, BossNormal and BossAttack messages.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;

namespace NinjaGuardian
{
    public class DemonBossHeadUpdate2 : UpdateModule
    {
        private int numberOfPoints;
        private Path headPath;
        private List<Vector2> points;
        private PathMovement headPathMovement;

        private Vector2 originPosition;
        private bool rotateClockwise;
        private float theta;
        /// <summary>
        /// Angle step between path points in degrees, negative when rotateClockwise is set; GetPath
        /// clears it to zero after building the path.
        /// </summary>
        private float deltaTheta;
        private float minRadius;
        private float range;
        private float speed;

        private DemonlordNeckDraw neck;
        private HealthDraw healthBar;

        /// <summary>
        /// Blink steps left after a hit; Update lowers it from 5 every 0.05 s, and odd values show
        /// the hit frame.
        /// </summary>
        private int damagedMode;
        private bool bossDead;

        private float damageTimer;

        /// <summary>
        /// Head state: -2 waits below the screen, -1 rises, 0 follows the path, 1 winds up, 2
        /// fires, 3 lunges, -3 sinks after a hit, -4 waits for the other heads, -5 counts down
        /// before all heads rise again.
        /// </summary>
        private int updateState;
        private int lungeState;
        private float timer;

        private Vector2 positionBeforeNinja;
        /// <summary>
        /// Set to -1 so rising lowers Y and moves the head up the screen; sinking multiplies it by
        /// -1.
        /// </summary>
        private int initialDirection;
        private Vector2 ninjaOffset;
        private bool facingRight;

        //speed for lunge
        private float lungeSpeed;

        private Vector2 lungeVector;

        private float distanceTraveled;
        private float distanceToTravel;

        private float normalStateTimer;

        private float runAwayTimer;

        /// <summary>
        /// List shared by all heads; a dead head removes itself, so regrouping and attack switching
        /// only consider the living heads.
        /// </summary>
        List<DemonBossHeadUpdate2> demonHeads;


        private float timeUntilSpecial;

        //for fireball attack
        private int numberOfFireballs;
        /// <summary>
        /// Chooses the attack after the next wind-up; each attack sets it to the other one, and
        /// SwitchSpecial may overwrite it across heads.
        /// </summary>
        private bool fireballAttack;
        private int fireballState;
        private float initialAngle;
        /// <summary>
        /// Signed sweep target and rate for the current fireball step; the sign gives the
        /// direction, which is why the finish checks in Update use &gt;= for positive sweeps and
        /// &lt;= for negative ones.
        /// </summary>
        private float degreesToRotate;
        private float degreesRotated;
        private float degreesPerSecond;
        private float currentAngle;






        public DemonBossHeadUpdate2(SceneItem owner, Vector2 originPosition, int numberOfPoints,
            bool rotateClockwise, float minRadius, float range, float speed, DemonlordNeckDraw neck,
            HealthDraw healthBar, bool fireballAttack, int numberOfFireballs, float normalStateTimer)
            : base(owner)
        {
            this.originPosition = originPosition;
            this.numberOfPoints = numberOfPoints;
            this.rotateClockwise = rotateClockwise;
            // Example: 6 points counterclockwise gives a 60 degree step, so GetPath places points
            // at 0, 60, 120, 180, 240 and 300 degrees.
            if (rotateClockwise == true)
                this.deltaTheta = -360.0f / numberOfPoints;
            else
                this.deltaTheta = 360.0f / numberOfPoints;
            this.minRadius = minRadius;
            this.range = range;
            this.speed = speed;
            this.neck = neck;
            this.healthBar = healthBar;

            this.numberOfFireballs = numberOfFireballs;
            this.fireballAttack = fireballAttack;

            this.normalStateTimer = normalStateTimer;
            // The first special waits one full normalStateTimer; timer is later reused as the
            // wind-up and fireball clock.
            this.timer = normalStateTimer;
            this.timeUntilSpecial = normalStateTimer;

            this.runAwayTimer = 1.5f;

            this.demonHeads = null;

            updateState = -2;
            lungeState = 0;
            damagedMode = 0;
            bossDead = false;

            // GetPath has to run first because the spawn position below is read from headPath.
            GetPath();

            // The head starts 400 px below its first path point, and state -1 rises exactly 400
            // px, so it arrives on that point.
            positionBeforeNinja = new Vector2(headPath.Points[0].X, headPath.Points[0].Y + 400.0f);
            owner.Position = positionBeforeNinja;

            initialDirection = -1;
            lungeSpeed = 500f;
            // The neck gets a head position before the first Update so it has one to draw toward.
            neck.headPosition = owner.AbsoloutePosition;
        }
        public override void Update(GameTime gameTime)
        {
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            //blink when hit
            if (damagedMode > 0)
            {
                // From damagedMode 5 each 0.05 s step sends 4 normal, 3 hit, 2 normal, 1 hit, 0
                // normal, so blinking always ends on the normal frame; damageTimer is not reset by
                // a new hit, so the first step comes when the leftover value runs out.
                damageTimer -= elapsedTime;
                if (damageTimer < 0)
                {
                    damagedMode--;
                    if (damagedMode % 2 != 0)
                        owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                    else
                        owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                    damageTimer = 0.05f;
                }
            }
            // A dead head stops moving here but still finishes its blink above.
            if (!bossDead)
            {
                switch (updateState)
                {
                    default:
                        break;
                    case -2: //moving onto screen
                        // Waits until the ninja is above Y 550, then starts a 400 px rise.
                        if (Globals.Ninja.AbsoloutePosition.Y < 550.0f)
                        {
                            updateState++;
                            distanceToTravel = 400f;
                            distanceTraveled = 0f;
                        }
                        break;
                    case -1: //moving onto screen
                        // Rises at 300 px/s; the step that would reach 400 px instead snaps the
                        // head onto the first path point, and a fresh PathMovement starts from
                        // there.
                        float travelDistance = 300f * elapsedTime;
                        float newDistanceTraveled = distanceTraveled + travelDistance;
                        if (newDistanceTraveled >= distanceToTravel)
                        {
                            owner.Position = headPath.Points[0];
                            updateState++;
                            headPathMovement = new PathMovement(owner, headPath, Vector2.Zero, speed);
                            timeUntilSpecial = normalStateTimer;
                            // The boss tag is only set once the head reaches its path, and again
                            // after each regroup; hits change it to boss_hit or boss_dead.
                            owner.Tag = new string(("boss").ToCharArray());
                        }
                        else
                        {
                            this.distanceTraveled += travelDistance;
                            owner.PositionY += initialDirection * travelDistance;
                        }
                        LookAtNinja();
                        break;
                    case -3: //going back up
                        // Sinks at 500 px/s over the distance RunAway set, then jumps to the spawn
                        // spot 400 px below the path and moves to -4.
                        travelDistance = 500f * elapsedTime;
                        newDistanceTraveled = distanceTraveled + travelDistance;
                        neck.headPosition = owner.AbsoloutePosition;
                        if (newDistanceTraveled >= distanceToTravel)
                        {
                            updateState--;
                            owner.Position = positionBeforeNinja;
                        }
                        else
                        {
                            owner.PositionY += travelDistance * (initialDirection * -1);
                            distanceTraveled += travelDistance;
                        }
                        break;
                    case -4: //wait for heads to go back down
                        // Only the first head to see every living head at -4 goes on to -5; once
                        // it has, the others see a head that is not at -4 and keep waiting until
                        // it releases them. With a null list this check passes at once.
                        if (AllHeadsBack())
                        {
                            updateState = -5;
                            runAwayTimer = 1.5f;
                        }
                        break;
                    case -5:
                        // After 1.5 s every living head, this one included, is put back in -1 with
                        // a fresh 400 px rise.
                        runAwayTimer -= elapsedTime;
                        if (runAwayTimer <= 0)
                        {
                            foreach(DemonBossHeadUpdate2 d in demonHeads)
                            {
                                d.UpdateState = -1;
                                d.distanceToTravel = 400f;
                                d.distanceTraveled = 0.0f;
                                d.runAwayTimer = 1.5f;
                            }
                        }
                        break;
                    case 0: //idle
                        // Path following and aiming only run while the countdown lasts; when it
                        // expires the head stops for a 0.25 s wind-up and tells its draw module to
                        // show the attack.
                        timeUntilSpecial -= elapsedTime;
                        Globals.GetNinjaUpdate();
                        if (timeUntilSpecial <= 0.0f)
                        {
                            timer = 0.25f;
                            updateState = 1;
                            owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossAttack, this));
                            timeUntilSpecial = normalStateTimer;
                        }
                        else
                        {
                            headPathMovement.Update(gameTime);
                            LookAtNinja();
                        }
                        break;
                    case 1: //special preperation
                        timer -= elapsedTime;
                        LookAtNinja();
                        // After the wind-up the flag picks the attack and is flipped, so one head
                        // alternates fireball, lunge, fireball unless SwitchSpecial changes the
                        // flag.
                        if (timer <= 0.0f)
                        {
                            //determines attack to use
                            if (fireballAttack)
                            {
                                updateState = 2;

                                initialAngle = owner.Rotation;
                                currentAngle = initialAngle;
                                degreesRotated = 0.0f;

                                fireballAttack = false;

                                //rotate toward ninja, head left or right
                                if (facingRight == false)
                                {
                                    // Facing left runs substates 0 to 3; facing right runs the
                                    // mirror set 4 to 7 with every angle sign reversed.
                                    fireballState = 0;
                                    degreesToRotate = 30f;
                                    degreesPerSecond = 120f;
                                }
                                else
                                {
                                    fireballState = 4;
                                    degreesToRotate = -30f;
                                    degreesPerSecond = -120f;
                                }                
                            }
                            else
                            {
                                updateState = 3;

                                lungeState = 0;
                                // Unit vector along the head's rotation; since LookAtNinja's angle
                                // always points to the right half, the vector is flipped when the
                                // head faces left.
                                lungeVector = new Vector2((float)Math.Cos(MathHelper.ToRadians(owner.Rotation)), (float)Math.Sin(MathHelper.ToRadians(owner.Rotation)));
                                if (facingRight == false)
                                    lungeVector *= -1.0f;

                                distanceTraveled = 0.0f;
                                lungeSpeed = 500f;
                                // The lunge goes out 250 px at 500 px/s, then comes back the same
                                // 250 px at half speed.
                                distanceToTravel = 250.0f;

                                fireballAttack = true;
                            }
                        }
                        break;
                    case 2: //fireball attack
                        switch (fireballState)
                        {
                            default:
                                break;
                            // Turns 30 degrees toward the ninja at 120 deg/s, which takes 0.25 s,
                            // then sets up a 60 degree sweep the other way at 60 deg/s.
                            case 0: //rotate toward ninja
                                degreesRotated += degreesPerSecond * elapsedTime;
                                if (degreesRotated >= degreesToRotate) //toward ninja
                                {
                                    currentAngle += degreesToRotate;
                                    owner.Rotation = currentAngle;

                                    fireballState++;
                                    timer = 0.1f;

                                    degreesRotated = 0.0f;
                                    degreesToRotate = -60f;
                                    degreesPerSecond = -60f;
                                }
                                else
                                    owner.Rotation = currentAngle + degreesRotated;
                                break;
                            case 1: //away from ninja fireballs
                                // A 0.1 s pause, then the first fireball; timer then becomes the
                                // gap between shots, 1 / numberOfFireballs seconds, for example
                                // 0.2 s for 5.
                                timer -= elapsedTime;
                                if (timer <= 0.0f)
                                {
                                    fireballState++;
                                    timer = 1.0f / numberOfFireballs;
                                    Fireball();
                                }
                                break;
                            case 2: //rotate toward ninja
                                // Sweeps -60 degrees over one second while firing at that gap, so
                                // with 5 fireballs about five more shots follow; it ends 30
                                // degrees short of initialAngle.
                                degreesRotated += degreesPerSecond * elapsedTime;
                                if (degreesRotated <= degreesToRotate) //toward ninja
                                {
                                    currentAngle += degreesToRotate;
                                    owner.Rotation = currentAngle;
                                    degreesRotated = 0.0f;
                                    degreesToRotate = 30f;
                                    degreesPerSecond = 120f;

                                    timer = 0.1f;
                                    fireballState++;
                                }
                                else
                                {
                                    owner.Rotation = currentAngle + degreesRotated;
                                    timer -= elapsedTime;
                                    if (timer <= 0.0f)
                                    {
                                        timer = 1.0f / numberOfFireballs;
                                        Fireball();
                                    }
                                }
                                break;
                            case 3: //rotate back down
                                // Turns 30 degrees back at 120 deg/s, then sets the exact initial
                                // angle so rounding in the sweeps does not build up, resumes path
                                // following and shows the normal frame.
                                degreesRotated += degreesPerSecond * elapsedTime;
                                if (degreesRotated >= degreesToRotate) //toward ninja
                                {
                                    owner.Rotation = initialAngle;
                                    updateState = 0;
                                    owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                                }
                                else
                                    owner.Rotation = currentAngle + degreesRotated;
                                break;
                            case 4: //rotate toward ninja
                                // Mirror of substate 0: -30 degrees toward the ninja, then a +60
                                // sweep is set up.
                                degreesRotated += degreesPerSecond * elapsedTime;
                                if (degreesRotated <= degreesToRotate) //toward ninja
                                {
                                    currentAngle += degreesToRotate;
                                    owner.Rotation = currentAngle;

                                    fireballState++;
                                    timer = 0.1f;

                                    degreesRotated = 0.0f;
                                    degreesToRotate = 60f;
                                    degreesPerSecond = 60f;
                                }
                                else
                                    owner.Rotation = currentAngle + degreesRotated;
                                break;
                            case 5: //away from ninja fireballs
                                timer -= elapsedTime;
                                if (timer <= 0.0f)
                                {
                                    fireballState++;
                                    timer = 1.0f / numberOfFireballs;
                                    Fireball();
                                }
                                break;
                            case 6: //rotate back
                                // Mirror of substate 2: a +60 sweep with fireballs ending 30
                                // degrees past the start, then substate 7 turns -30 back.
                                degreesRotated += degreesPerSecond * elapsedTime;
                                if (degreesRotated >= degreesToRotate) //toward ninja
                                {
                                    currentAngle += degreesToRotate;
                                    owner.Rotation = currentAngle;
                                    degreesRotated = 0.0f;
                                    degreesToRotate = -30f;
                                    degreesPerSecond = -120f;
                                    fireballState++;
                                }
                                else
                                {
                                    owner.Rotation = currentAngle + degreesRotated;
                                    timer -= elapsedTime;
                                    if (timer <= 0.0f)
                                    {
                                        timer = 1.0f / numberOfFireballs;
                                        Fireball();
                                    }
                                }
                                break;
                            case 7: //rotate back down
                                degreesRotated += degreesPerSecond * elapsedTime;
                                if (degreesRotated <= degreesToRotate) //toward ninja
                                {
                                    owner.Rotation = initialAngle;
                                    updateState = 0;
                                    owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                                }
                                else
                                    owner.Rotation = currentAngle + degreesRotated;
                                break;
                        }
                        break;
                    case 3:
                        switch (lungeState)
                        {
                            default:
                                break;
                            case 0:
                                travelDistance = elapsedTime * lungeSpeed;
                                newDistanceTraveled = distanceTraveled + travelDistance;
                                // On the last step the travel is cut to the distance left, so the
                                // head stops at exactly 250 px; the vector is then reversed, the
                                // speed halved and the normal frame restored.
                                if (newDistanceTraveled >= distanceToTravel)
                                {
                                    travelDistance = distanceToTravel - distanceTraveled;
                                    owner.PositionX += travelDistance * lungeVector.X;
                                    owner.PositionY += travelDistance * lungeVector.Y;
                                    distanceTraveled = 0f;
                                    lungeSpeed *= 0.5f;
                                    lungeState++;
                                    lungeVector *= -1.0f;
                                    owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                                }
                                else
                                {
                                    distanceTraveled += travelDistance;
                                    owner.PositionX += travelDistance * lungeVector.X;
                                    owner.PositionY += travelDistance * lungeVector.Y;
                                }
                                // The neck follows the head on every lunge step.
                                neck.headPosition = owner.AbsoloutePosition;
                                break;
                            case 1:
                                travelDistance = elapsedTime * lungeSpeed;
                                newDistanceTraveled = distanceTraveled + travelDistance;
                                // The same clamp on the way back; since both legs are 250 px, the
                                // head ends where the lunge began and path following resumes from
                                // there.
                                if (newDistanceTraveled >= distanceToTravel)
                                {
                                    travelDistance = distanceToTravel - distanceTraveled;
                                    owner.PositionX += travelDistance * lungeVector.X;
                                    owner.PositionY += travelDistance * lungeVector.Y;
                                    updateState = 0;
                                }
                                else
                                {
                                    distanceTraveled += travelDistance;
                                    owner.PositionX += travelDistance * lungeVector.X;
                                    owner.PositionY += travelDistance * lungeVector.Y;
                                }
                                neck.headPosition = owner.AbsoloutePosition;
                                break;
                        }
                        break;
                }
            }
        }
        /// <summary>
        /// minRadius plus a random fraction of range.
        /// </summary>
        private float RandomizeRadius()
        {
            return minRadius + range * (float)Globals.Random.NextDouble();
        }
        /// <summary>
        /// Builds the head's path as a ring of points on an ellipse stretched 12:5 around
        /// originPosition, each with its own random radius. Example: radius 10 at theta 0 gives
        /// originPosition + (120, 0), and at 90 degrees originPosition + (0, 50).
        /// </summary>
        private Path GetPath()
        {
            points = new List<Vector2>(numberOfPoints);
            for (int i = 0; i < numberOfPoints; i++)
            {
                float newRadius = RandomizeRadius();

                float offSetX = 12.0f * newRadius * (float)Math.Cos(MathHelper.ToRadians(theta));
                float offSetY = 5.0f * newRadius * (float)Math.Sin(MathHelper.ToRadians(theta));
                points.Add(new Vector2(originPosition.X + offSetX, originPosition.Y + offSetY));
                theta += deltaTheta;
            }
            deltaTheta = 0.0f;
            headPath = new Path(points);
            return headPath;
        }
        /// <summary>
        /// Aims the head at the ninja: Atan of dy/dx gives an angle between -90 and 90 degrees, so
        /// left or right is carried by the sprite mirroring and by facingRight, which the lunge and
        /// fireball code read.
        /// </summary>
        private void LookAtNinja()
        {
            ninjaOffset = Vector2.Normalize(Globals.Ninja.AbsoloutePosition - owner.AbsoloutePosition);
            neck.headPosition = owner.AbsoloutePosition;
            owner.Rotation = MathHelper.ToDegrees((float)Math.Atan(ninjaOffset.Y / ninjaOffset.X));
            // Moves the physics origin 10 px toward the ninja from a fixed base offset.
            owner.PhysicsModule.OriginOffset = new Vector2(-16f, -23f) + ninjaOffset * 10.0f;
            if (ninjaOffset.X < 0.0f)
            {
                facingRight = false;
                owner.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;
                owner.DrawModule.SpriteOrigin = new Vector2(40f, 46f);
            }
            else
            {
                facingRight = true;
                owner.DrawModule.Mirroring = SpriteEffects.None;
                owner.DrawModule.SpriteOrigin = new Vector2(24f, 46f);
            }
        }
        /// <summary>
        /// Spawns one fireball as a root-level scene item at the head's position, with animation,
        /// collision, off-screen removal, directional movement and projectile destroy modules.
        /// </summary>
        private void Fireball()
        {
            float offsetFromOwner = 25f;
            SceneItem fireBall = new SceneItem(Globals.Game, owner.Position, 0.0f, SceneItem.Root);
            fireBall.AttachModule(new AnimatedDraw(fireBall, Globals.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures//projectile_fireball_demonlord"), 10, 4));
            fireBall.AttachModule(new BoundingBoxPhysics(fireBall, Globals.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures//projectile_collision"), false));
            fireBall.AttachModule(new DestroyOutOfBounds(fireBall));
            fireBall.DrawModule.Depth = 0.4f;
            fireBall.DrawModule.SpriteOrigin = new Vector2(16f, 16f);
            fireBall.Tag = new string(("projectile").ToCharArray());

            if (facingRight == false)
            {
                // Facing left, the heading becomes the head's rotation plus 180 degrees (plus 90,
                // then plus 90 below), the opposite of the rotation vector; facing right, it
                // equals the head's rotation. This matches the lunge direction.
                fireBall.Rotation = owner.Rotation + 90f ;
            }
            else
            {
                fireBall.Rotation = owner.Rotation - 90f;
            }
            Vector2 offSetPosition = new Vector2((float)Math.Cos(MathHelper.ToRadians(fireBall.Rotation + 90f)), (float)Math.Sin(MathHelper.ToRadians(fireBall.Rotation + 90f)));
            offSetPosition *= offsetFromOwner;
            // Moves the spawn point 25 px along the heading the ball will travel, so it starts
            // ahead of the head.
            fireBall.Position += offSetPosition;

            fireBall.AttachModule(new DirectionalMovement(fireBall, fireBall.AbsolouteRotation + 90f, 0.0f, 150f));
            fireBall.AttachModule(new ProjectileDestroy(fireBall, ProjectileType.DemonlordFireball, fireBall.Rotation));
        }
        /// <summary>
        /// Each BossHit takes one point off the health bar, starts the blink and sinks the head
        /// through RunAway, whether the head dies or not.
        /// </summary>
        public override void ReceiveMessage(Message message)
        {
            if (message.MessageInfo == MessageInfo.BossHit)
            {
                owner.Tag = new string(("boss_hit").ToCharArray());
                healthBar.BossHealth -= 1;
                damagedMode = 5;
                owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));

                Globals.Audio.PlaySoundEffect("snd_hit");
                Globals.Input.VibrateController(0.0f, 0.4f, 0.175f);
                // At 0 health the head also tells the sender the boss is dead and removes the
                // health bar.
                if (healthBar.BossHealth == 0)
                {
                    owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                    message.Sender.ReceiveMessage(new Message(MessageInfo.DemonBossDead, this));
                    CreateDead();
                    // The head leaves the shared list before RunAway, so SwitchSpecial and
                    // regrouping no longer count it.
                    demonHeads.Remove(this);
                    healthBar.Destroy();
                    bossDead = true;
                }
                else if (healthBar.BossHealth == 2 || healthBar.BossHealth == 1)
                {
                    // At 2 or 1 health this head dies but the fight goes on; at higher health it
                    // survives and returns after regrouping.
                    CreateDead();
                    demonHeads.Remove(this);
                    bossDead = true;
                }

                RunAway();
            }
            base.ReceiveMessage(message);
        }
        /// <summary>
        /// Grays the head and schedules AddGravityTimer on a 0.5 timer, then rebuilds each neck
        /// point from GetSpineInfo (X and Y position, Z rotation) as its own gray sprite with its
        /// own timer.
        /// </summary>
        private void CreateDead()
        {
            owner.Tag = new string(("boss_dead").ToCharArray());
            owner.DrawModule.BlendColorAlpha = Color.Gray;
            owner.DrawModule.Depth = 0.6998f;

            Timer headTimer = new Timer(0.5f);
            headTimer.AttachTimerModule(new AddGravityTimer(owner, headTimer));
            owner.AddTimer(headTimer);

            List<Vector3> points = neck.GetSpineInfo();
            for (int i = 0; i < points.Count; i++)
            {
                Vector3 point = points[i];
                SceneItem spineSegment = new SceneItem(Globals.Game, Vector2.Zero, 0.0f, SceneItem.Root);
                spineSegment.AbsoloutePosition = new Vector2(point.X, point.Y);
                spineSegment.AbsolouteRotation = point.Z;

                spineSegment.AttachModule(new DrawModule(spineSegment, Globals.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures\\boss_demonlord_neck")));
                spineSegment.DrawModule.BlendColorAlpha = Color.Gray;
                spineSegment.DrawModule.Depth = 0.6999f;
                spineSegment.DrawModule.Mirroring = neck.Mirroring;
                spineSegment.DrawModule.SpriteOrigin = new Vector2(spineSegment.DrawModule.Sprite.Width / 2, spineSegment.DrawModule.Sprite.Height / 2);

                // Delay (count - i) * 0.3 + 0.5: with 4 segments, segment 0 waits 1.7 s and
                // segment 3 waits 0.8 s, so segments drop one by one starting from the end of the
                // list.
                Timer segmentTimer = new Timer((points.Count - i) * 0.3f + 0.5f);
                segmentTimer.AttachTimerModule(new AddGravityTimer(spineSegment, segmentTimer));
                spineSegment.AddTimer(segmentTimer); 
            }
        }
        /// <summary>
        /// UpdateState is set before SwitchSpecial so this head is counted as running.
        /// </summary>
        private void RunAway()
        {
            UpdateState = -3;
            distanceTraveled = 0.0f;
            // The sink distance reaches the bottom of the screen: at Y 200 with a SCREEN_HEIGHT of
            // 720 it would be 520 px.
            distanceToTravel = Globals.SCREEN_HEIGHT - owner.AbsoloutePosition.Y;

            //check to see if another head is running away
            SwitchSpecial();
        }
        public void SetDemonHeads(List<DemonBossHeadUpdate2> demonHeads)
        {
            this.demonHeads = demonHeads;
        }
        /// <summary>
        /// True only when every head still in the list is waiting at -4.
        /// </summary>
        private bool AllHeadsBack()
        {
            if (demonHeads != null)
            {
                foreach(DemonBossHeadUpdate2 d in demonHeads)
                {
                    if (d.UpdateState != -4)
                        return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Keeps the two heads that are not running from having the same next attack.
        /// </summary>
        private void SwitchSpecial()
        {
            int numberRunning = 0;
            int runningIndex = 0;
            if (demonHeads != null)
            {
                for (int i = 0; i < demonHeads.Count; i++)
                {
                    if (demonHeads[i].UpdateState == -3 || demonHeads[i].UpdateState == -4)
                    {
                        runningIndex = i;
                        numberRunning += 1;
                    }
                }
                // With exactly one head at -3 or -4, the other two are compared; if both hold the
                // same flag, the lower index is set to fireball and the higher to lunge. Indexes 0
                // to 2 are read directly.
                if (numberRunning == 1)
                {
                    switch (runningIndex)
                    {
                        default:
                            break;
                        case 0:
                            if (demonHeads[1].fireballAttack == demonHeads[2].fireballAttack)
                            {
                                demonHeads[1].fireballAttack = true;
                                demonHeads[2].fireballAttack = false;
                            }
                            break;
                        case 1:
                            if (demonHeads[0].fireballAttack == demonHeads[2].fireballAttack)
                            {
                                demonHeads[0].fireballAttack = true;
                                demonHeads[2].fireballAttack = false;
                            }
                            break;
                        case 2:
                            if (demonHeads[0].fireballAttack == demonHeads[1].fireballAttack)
                            {
                                demonHeads[0].fireballAttack = true;
                                demonHeads[1].fireballAttack = false;
                            }
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Read and written by the other heads to coordinate sinking, waiting and rising.
        /// </summary>
        public int UpdateState { get { return updateState; } set { updateState = value; } }
        public float GeneralTimer { get { return timer; } set { timer = value; } }
        public float TimeUntilSpecial { get { return timeUntilSpecial; } set { timeUntilSpecial = value; } }
    }
}
