/*
 * Runs a three-headed boss for one scene item: the constructor builds the tail, two wings and
 * three necks as children of the owner, and three heads as siblings of the owner, each head
 * orbiting a moving centre. Every frame, Update flashes any struck head, forces the exit state
 * once the ninja reaches Finish, then steps a state machine held in updateState: wait for the
 * ninja, follow and sway, sweep one head while it spits fireballs, or retreat while stunned. Since
 * the heads are not children of the owner, all body movement goes through MoveDemonVertical and
 * MoveDemonHorizontal, which shift the owner and the three orbit centres together. The single
 * timer field is reused by the rest, fireball and stun phases, so each state change resets it.
 * ReceiveMessage counts head hits and, when they run out, switches to the stunned state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class DemonLordBodyUpdate : UpdateModule
    {
        /// <summary>
        /// The heads hang off owner.Parent rather than the owner, so moving the owner does not
        /// carry them along; the orbit centres in move1 to move3 are shifted instead.
        /// </summary>
        private SceneItem head1, head2, head3;
        /// <summary>
        /// Kept so MoveDemonVertical and MoveDemonHorizontal can move each head's orbit centre by
        /// the same delta as the body.
        /// </summary>
        private EllipticalMovement move1, move2, move3;
        /// <summary>
        /// LookAtNinja sets these from the sign of the X part of the head-to-ninja direction. A
        /// sweep reads them at its start to pick its rotation direction, and Fireball uses them to
        /// pick the ±90 degree launch offset.
        /// </summary>
        private bool facingRight1, facingRight2, facingRight3;
        /// <summary>
        /// 0 means no head is flashing and 1 to 3 name the flashing head. BossDamaged puts it back
        /// to 0 once damagedMode reaches 0.
        /// </summary>
        private int headHit = 0;
        private SceneItem neck1, neck2, neck3;
        private SceneItem rightWing, leftWing, tail;
        /// <summary>
        /// topBuffer is the gap the ninja must open above the owner before the body follows.
        /// bottomBuffer is added to the screen height to find the depth past which the body jumps
        /// back up. Both are changed on finish and during the stun.
        /// </summary>
        private float topBuffer, bottomBuffer;
        /// <summary>
        /// verticalSpeed is rewritten every frame from the ninja's VSpeed. oscillateHorizontalSpeed
        /// is the sway rate, in units per second, between X 150 and 275.
        /// </summary>
        private float verticalSpeed, oscillateHorizontalSpeed;
        /// <summary>
        /// oscillateVerticalDistance builds up toward 100 in the current direction and goes back to
        /// 0 at each turn.
        /// </summary>
        private float oscillateVerticalSpeed, oscillateVerticalDistance;
        /// <summary>
        /// Either -1 or 1. It starts at -1, so the first bob moves toward smaller Y.
        /// </summary>
        private float oscillateVerticalDirection;
        /// <summary>
        /// Either -1 or 1, flipped by OscillateHorizontal when a step would cross a limit.
        /// </summary>
        private int horizontalDirection;
        /// <summary>
        /// The same speed is used for the retreat and for the return leg of the stun.
        /// </summary>
        private float retreatSpeed;
        /// <summary>
        /// -1 waits for the ninja, 0 is the default behaviour, 1 to 3 are the fireball sweep of
        /// that head, 4 is stunned and -99 is the exit after finish.
        /// </summary>
        private int updateState;
        /// <summary>
        /// ninjaOffset is scratch space: a unit vector from one head to the ninja, worked out again
        /// for each head. neckOffset puts the base of all three necks at one spot relative to the
        /// owner.
        /// </summary>
        private Vector2 ninjaOffset, neckOffset;
        /// <summary>
        /// Shared countdown: it holds the rest time in state 0, the spacing between fireballs
        /// during a sweep, and the wait while stunned.
        /// </summary>
        private float timer;
        /// <summary>
        /// Time left before the next flash toggle. It is reloaded with 0.05 s after each toggle.
        /// </summary>
        private float damageTimer;
        /// <summary>
        /// 0 is setup, 1 to 3 is the sweep for a head facing left, and 5 to 7 is the mirrored sweep
        /// for a head facing right.
        /// </summary>
        private int fireballState;
        /// <summary>
        /// The constructor replaces this with the value for the difficulty. The sweeps divide 0.5 s
        /// by it to get the time between shots.
        /// </summary>
        private int numberOfFireballs = 5;
        /// <summary>
        /// Goes down by one on each accepted hit. When it reaches exactly 0 the state becomes 4,
        /// and it is filled again from stunHealth when the boss returns.
        /// </summary>
        private int hitsUntilStunned = 3;
        /// <summary>
        /// 0 sets up the retreat, 1 retreats, 2 waits, and 3 moves back in.
        /// </summary>
        private int bossStunState;
        /// <summary>
        /// All three are signed. degreesToRotate is the target of the current sweep leg,
        /// degreesPerSecond is its rate, and degreesRotated is how far the leg has gone.
        /// </summary>
        private float degreesToRotate, degreesPerSecond, degreesRotated;
        /// <summary>
        /// initialAngle is put back exactly at the end of a sweep. currentAngle is the base angle
        /// of the current leg.
        /// </summary>
        private float currentAngle, initialAngle;
        /// <summary>
        /// Length of the current stun leg and how far it has gone. Used to clamp the last step.
        /// </summary>
        private float distanceToTravel, distanceTraveled;
        /// <summary>
        /// Flash toggles still to come. A hit sets it to 5, and while it is nonzero ReceiveMessage
        /// ignores further hits.
        /// </summary>
        private int damagedMode = 0;
        /// <summary>
        /// Seconds spent in state 0 before an attack is tried.
        /// </summary>
        private float restTimer;
        private int stunHealth;
        private float stunTimer;
        /// <summary>
        /// Written only by CheckRange. It gates the move from state 0 into a fireball sweep.
        /// </summary>
        private bool withinFireballRange = false;
        /// <summary>
        /// Index into the DifficultySettings arrays. IncreaseDifficulty moves it up by one, so it
        /// must stay inside their bounds.
        /// </summary>
        private int currentDifficulty;

        /// <summary>
        /// Sets the tuning values, reads the difficulty table, and builds every body part. Parts
        /// given owner as parent are placed relative to the owner. The heads are placed at
        /// owner.Position plus an offset inside owner.Parent, so they start in the owner's
        /// coordinate space.
        /// </summary>
        public DemonLordBodyUpdate(SceneItem owner, int currentDifficulty)
            : base(owner)
        {
            // Starting tuning; topBuffer and bottomBuffer are changed later by the finish and stun
            // logic.
            this.topBuffer = 275;
            this.bottomBuffer = 400;
            this.verticalSpeed = 100;
            this.retreatSpeed = 500;
            this.oscillateHorizontalSpeed = 50;
            this.oscillateVerticalSpeed = 50;
            this.oscillateVerticalDirection = -1;
            this.oscillateVerticalDistance = 0;
            this.horizontalDirection = 1;
            // Starting at -1 keeps the boss idle until the ninja climbs past Y -150.
            this.updateState = -1;
            this.neckOffset = new Vector2(16f, -8f);
            this.currentDifficulty = currentDifficulty;

            // currentDifficulty must be a valid index into all four tables.
            this.numberOfFireballs = DifficultySettings.DemonBossNumFireballs[currentDifficulty];
            this.restTimer = DifficultySettings.NormalStateTimer[currentDifficulty];
            this.stunHealth = DifficultySettings.bossStunHealth[currentDifficulty];
            this.stunTimer = DifficultySettings.stunTimer[currentDifficulty];

            // The first attack can only come after one full rest period in state 0.
            this.timer = restTimer;
            // The stun counter starts full for this difficulty.
            this.hitsUntilStunned = stunHealth;
            // Create tail
            this.tail = new SceneItem(Globals.Game, new Vector2(47, 151), 0, owner);
            // The tail is a plain non-animated sprite attached to the owner.
            this.tail.AttachModule(new DrawModule(this.tail, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_tail")));
            this.tail.DrawModule.Depth = 0.51f;
            this.tail.DrawModule.SpriteOrigin = new Vector2(42, 0);
            // Create right wing
            this.rightWing = new SceneItem(Globals.Game, new Vector2(23, 6), 0, owner);
            // Both wings share one animated texture and are flipped horizontally; they differ in
            // offset, depth, tint and animation phase.
            this.rightWing.AttachModule(new AnimatedDraw(rightWing, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_wing"), 7, 4));
            this.rightWing.DrawModule.Depth = 0.4999f;
            this.rightWing.DrawModule.SpriteOrigin = new Vector2(8, 98);
            this.rightWing.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;
            // Create left wing
            this.leftWing = new SceneItem(Globals.Game, new Vector2(20, 6), 0, owner);
            this.leftWing.AttachModule(new AnimatedDraw(leftWing, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_wing"), 7, 4));
            this.leftWing.DrawModule.Depth = 0.54f;
            this.leftWing.DrawModule.SpriteOrigin = new Vector2(8, 98);
            // The gray tint sets the left wing apart from the right wing.
            this.leftWing.DrawModule.BlendColorAlpha = Color.Gray;
            ((AnimatedDraw)this.leftWing.DrawModule).TimeSinceLastFrameChange = 0.08f;
            this.leftWing.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;

            // Head spawn offsets differ per head (-75,-75), (-25,-100) and (25,-90) from the
            // owner's position.
            this.head1 = new SceneItem(Globals.Game, new Vector2(-75, -75) + owner.Position, 0, owner.Parent);
            // The orbit centre starts at the head's spawn point and is moved only through
            // MoveDemonVertical and MoveDemonHorizontal.
            this.move1 = new EllipticalMovement(this.head1, 25, 50, head1.Position, 40);
            head1.AttachModule(this.move1);
            // Each head gets its own collision box; LookAtNinja moves its OriginOffset toward the
            // ninja every aiming frame.
            head1.AttachModule(new BoundingBoxPhysics(head1, Globals.Content.Load<Texture2D>("Textures\\boss_collision_demon"), false));
            head1.AttachModule(new DemonBossDraw(head1, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_head")));
            head1.DrawModule.Depth = 0.53f;
            // This origin only lasts until the first LookAtNinja call, which sets origin and
            // mirroring from the aim.
            head1.DrawModule.SpriteOrigin = new Vector2(24, 46);
            // The "boss" tag marks the heads.
            head1.Tag = new string("boss".ToCharArray());
            // Create first neck
            this.neck1 = new SceneItem(Globals.Game, Vector2.Zero, 0, owner);
            // The third argument matches the depth of head1, the head this neck belongs to.
            this.neck1.AttachModule(new DemonlordNeckDraw(neck1, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_neck"), 0.53f));
            this.neck1.DrawModule.Depth = 0.51f;
            ((DemonlordNeckDraw)(neck1.DrawModule)).neckOffset = new Vector2(0, -200);

            // The second head is built the same way as the first, with its own offset, orbit value
            // 50 and depth 0.52.
            this.head2 = new SceneItem(Globals.Game, new Vector2(-25, -100) + owner.Position, 0, owner.Parent);
            this.move2 = new EllipticalMovement(this.head2, 25, 50, head2.Position, 50);
            head2.AttachModule(this.move2);
            head2.AttachModule(new BoundingBoxPhysics(head2, Globals.Content.Load<Texture2D>("Textures\\boss_collision_demon"), false));
            head2.AttachModule(new DemonBossDraw(head2, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_head")));
            head2.DrawModule.Depth = 0.52f;
            // The constructor's (32,32) origin is replaced by LookAtNinja on its first call.
            head2.DrawModule.SpriteOrigin = new Vector2(32, 32);
            head2.Tag = new string("boss".ToCharArray());
            // Create second neck
            this.neck2 = new SceneItem(Globals.Game, Vector2.Zero, 0, owner);
            this.neck2.AttachModule(new DemonlordNeckDraw(neck2, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_neck"), 0.52f));
            this.neck2.DrawModule.Depth = 0.51f;
            ((DemonlordNeckDraw)(neck2.DrawModule)).neckOffset = new Vector2(100, -100);

            // The third head repeats the pattern with orbit value 60 and depth 0.51.
            this.head3 = new SceneItem(Globals.Game, new Vector2(25, -90) + owner.Position, 0, owner.Parent);
            this.move3 = new EllipticalMovement(this.head3, 25, 50, head3.Position, 60);
            head3.AttachModule(this.move3);
            head3.AttachModule(new BoundingBoxPhysics(head3, Globals.Content.Load<Texture2D>("Textures\\boss_collision_demon"), false));
            head3.AttachModule(new DemonBossDraw(head3, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_head")));
            head3.DrawModule.Depth = 0.51f;
            head3.DrawModule.SpriteOrigin = new Vector2(32, 32);
            head3.Tag = new string("boss".ToCharArray());
            // Create third neck
            this.neck3 = new SceneItem(Globals.Game, Vector2.Zero, 0, owner);
            this.neck3.AttachModule(new DemonlordNeckDraw(neck3, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_neck"), 0.51f));
            this.neck3.DrawModule.Depth = 0.51f;
            ((DemonlordNeckDraw)(neck3.DrawModule)).neckOffset = new Vector2(100, -25);
        }

        /// <summary>
        /// Runs once per frame. The flash update comes first so it keeps running in every state,
        /// including stun and exit. The finish check runs before the switch so that it overrides
        /// whatever state was active.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // BossDamaged does nothing unless a hit has set damagedMode above 0.
            BossDamaged(elapsedTime);

            NinjaUpdate ninja = Globals.GetNinjaUpdate();
            if (ninja != null)
            {
                if (ninja.State == NinjaState.Finish)
                {
                    // This is checked every frame, so once the ninja is in Finish the boss stays
                    // in state -99. There, UpdateVerticalPosition sets its own speed of -700.
                    topBuffer = 10000f;
                    verticalSpeed = 700;
                    updateState = -99;
                }
            }

            switch (updateState)
            {
                    //enter the scene
                case -1:
                    // XNA's Y grows downward, so this waits until the ninja is higher than Y -150.
                    if (Globals.Ninja.PositionY < -150f)
                    {
                        updateState++;
                    }
                    break;

                    //default
                case 0:
                    // Default behaviour: track the ninja vertically, sway on both axes, and aim
                    // all three heads.
                    UpdateVerticalPosition(elapsedTime);
                    OscillateHorizontal(elapsedTime);
                    OscillateVertical(elapsedTime);

                    LookAtNinja(true, true, true);

                    // Once the timer reaches 0 it is not reset while the ninja is out of range.
                    // CheckRange then runs every frame, and an attack starts on the first frame
                    // the ninja is in range.
                    timer -= elapsedTime;
                    if (timer <= 0)
                    {
                        CheckRange();
                        if(withinFireballRange == true)
                        { 
                            // Random.Next excludes its upper bound, so this picks head 1, 2 or 3
                            // with equal chance.
                            updateState = Globals.Random.Next(1, 4);
                            // Each sweep must start from setup state 0, which records the head's
                            // current angle.
                            fireballState = 0;
                        }
                    }

                    break;

                //fireball throwing from head1
                case 1:
                    
                    // The body keeps moving during a sweep, so the head's orbit centre moves with
                    // it.
                    UpdateVerticalPosition(elapsedTime);
                    OscillateHorizontal(elapsedTime);
                    OscillateVertical(elapsedTime);

                    // Head1 is left out of aiming so the sweep controls its rotation, and
                    // facingRight1 stays fixed for the whole sweep. Its neck endpoints are still
                    // updated.
                    LookAtNinja(false, true, true);

                    switch (fireballState)
                    {
                        // Set initial rotation transformation
                        case 0:

                            // Recorded so the sweep can end on exactly this angle whatever float
                            // drift builds up.
                            initialAngle = this.head1.Rotation;
                            currentAngle = initialAngle;

                            degreesRotated = 0;
                            // The head's draw module gets BossAttack at the start of the sweep and
                            // BossNormal after the downward leg.
                            this.head1.DrawModule.ReceiveMessage(new Message(MessageInfo.BossAttack, this));

                            // Facing left: +30 degrees in 0.25 s, then -60 degrees in 0.5 s while
                            // firing, then +30 degrees back, for a net change of 0 over about 1 s.
                            // Facing right uses states 5 to 7 with every sign flipped.
                            if (facingRight1 == false)
                            {
                                fireballState = 1;
                                degreesToRotate = 30;
                                degreesPerSecond = 120;
                            }
                            else
                            {
                                fireballState = 5;
                                degreesToRotate = -30;
                                degreesPerSecond = -120;
                            }
                            break;
                        // Rotate to horizantal
                        case 1:
                            // The accumulator can overshoot in the final frame, so the leg ends by
                            // adding the exact target to currentAngle rather than the overshot
                            // amount.
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated >= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head1.Rotation = currentAngle;
                                fireballState++;
                                degreesRotated = 0;
                                degreesToRotate = -60;
                                degreesPerSecond = -120;
                                // With 5 fireballs the spacing is 0.1 s, so the 0.5 s downward leg
                                // adds about four or five shots after the one fired here. If
                                // numberOfFireballs is 0, float division gives infinity and only
                                // this first shot is fired.
                                timer = 0.5f / numberOfFireballs;
                                Fireball(head1, facingRight1);
                            }
                            else
                            {
                                this.head1.Rotation = currentAngle + degreesRotated;
                            }
                            break;
                        // Rotate down to the floor
                        case 2:
                            // This leg runs in the negative direction, so it is done once the
                            // accumulator falls to -60 or below.
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated <= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head1.Rotation = currentAngle;

                                degreesRotated = 0;
                                degreesToRotate = 30;
                                degreesPerSecond = 120;
                                fireballState++;
                                // Sends BossNormal to the head's draw before the return leg,
                                // undoing the BossAttack sent at setup.
                                this.head1.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                            }
                            else
                            {
                                this.head1.Rotation = currentAngle + degreesRotated;
                                // The leftover negative time is dropped when the timer is reset,
                                // so the real spacing can run a little above 0.5 /
                                // numberOfFireballs.
                                timer -= elapsedTime;
                                if (timer <= 0)
                                {
                                    timer = 0.5f / numberOfFireballs;
                                    Fireball(head1, facingRight1);
                                }
                            }
                            break;
                        // Finish rotating to the intial position
                        case 3:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated >= degreesToRotate)
                            {
                                // Setting initialAngle rather than adding the last step avoids
                                // leaving float error in the head's rotation.
                                this.head1.Rotation = initialAngle;
                                updateState = 0;
                                // Going back to state 0 with a fresh rest period keeps the attacks
                                // from running back to back.
                                timer = restTimer;
                            }
                            else
                            {
                                this.head1.Rotation = currentAngle + degreesRotated;
                            }
                            break;
                        // Mirror of state 1 for a head facing right: -30 degrees first. The
                        // comparisons flip along with the signs.
                        case 5:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated <= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head1.Rotation = currentAngle;
                                fireballState++;
                                degreesRotated = 0;
                                degreesToRotate = 60;
                                degreesPerSecond = 120;
                                timer = 0.5f / numberOfFireballs;
                                // The first shot of the right-facing sweep, at the end of the -30
                                // degree leg, just as in state 1.
                                Fireball(head1, facingRight1);
                            }
                            else
                            {
                                this.head1.Rotation = currentAngle + degreesRotated;
                            }
                            break;
                        // Rotate down to the floor
                        case 6:
                            // Positive 60 degree sweep while firing, the mirror of state 2.
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated >= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head1.Rotation = currentAngle;

                                degreesRotated = 0;
                                degreesToRotate = -30;
                                degreesPerSecond = -120;
                                fireballState++;
                                // BossNormal is sent here too, before the final leg.
                                this.head1.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                            }
                            else
                            {
                                this.head1.Rotation = currentAngle + degreesRotated;
                                timer -= elapsedTime;
                                if (timer <= 0)
                                {
                                    timer = 0.5f / numberOfFireballs;
                                    Fireball(head1, facingRight1);
                                }
                            }
                            break;
                        // Finish rotating to the intial position
                        case 7:
                            // The final leg is -30 degrees, so it ends when the accumulator falls
                            // to -30 or below.
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated <= degreesToRotate)
                            {
                                this.head1.Rotation = initialAngle;
                                updateState = 0;
                                timer = restTimer;
                            }
                            else
                            {
                                this.head1.Rotation = currentAngle + degreesRotated;
                            }
                            break;


                    }

                    break;

                    //fireball throwing from head2
                case 2:
                    // Same sweep as state 1, applied to head2 with facingRight2; only head2 is
                    // left out of aiming.
                    UpdateVerticalPosition(elapsedTime);
                    OscillateHorizontal(elapsedTime);
                    OscillateVertical(elapsedTime);

                    LookAtNinja(true, false, true);

                    switch (fireballState)
                    {
                        // Set initial rotation transformation
                        case 0:

                            // The sweep fields are shared by all heads, which works only because
                            // one sweep runs at a time.
                            initialAngle = this.head2.Rotation;
                            currentAngle = initialAngle;

                            degreesRotated = 0;
                            this.head2.DrawModule.ReceiveMessage(new Message(MessageInfo.BossAttack, this));

                            if (facingRight2 == false)
                            {
                                fireballState = 1;
                                degreesToRotate = 30;
                                degreesPerSecond = 120;
                            }
                            else
                            {
                                fireballState = 5;
                                degreesToRotate = -30;
                                degreesPerSecond = -120;
                            }
                            break;
                        // Rotate to horizantal
                        case 1:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated >= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head2.Rotation = currentAngle;
                                fireballState++;
                                degreesRotated = 0;
                                degreesToRotate = -60;
                                degreesPerSecond = -120;
                                timer = 0.5f / numberOfFireballs;
                                // The first shot comes from head2, which uses facingRight2 to pick
                                // its launch offset.
                                Fireball(head2, facingRight2);
                            }
                            else
                            {
                                this.head2.Rotation = currentAngle + degreesRotated;
                            }
                            break;
                        // Rotate down to the floor
                        case 2:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated <= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head2.Rotation = currentAngle;

                                degreesRotated = 0;
                                degreesToRotate = 30;
                                degreesPerSecond = 120;
                                fireballState++;
                                this.head2.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                            }
                            else
                            {
                                this.head2.Rotation = currentAngle + degreesRotated;
                                // Shots during the downward leg use the same timer spacing as
                                // head1.
                                timer -= elapsedTime;
                                if (timer <= 0)
                                {
                                    timer = 0.5f / numberOfFireballs;
                                    Fireball(head2, facingRight2);
                                }
                            }
                            break;
                        // Finish rotating to the intial position
                        case 3:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated >= degreesToRotate)
                            {
                                this.head2.Rotation = initialAngle;
                                // Returns to the default state with a fresh rest period, as in
                                // head1's sweep.
                                updateState = 0;
                                timer = restTimer;
                            }
                            else
                            {
                                this.head2.Rotation = currentAngle + degreesRotated;
                            }
                            break;
                        case 5:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated <= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head2.Rotation = currentAngle;
                                fireballState++;
                                degreesRotated = 0;
                                degreesToRotate = 60;
                                degreesPerSecond = 120;
                                timer = 0.5f / numberOfFireballs;
                                // Right-facing first shot for head2.
                                Fireball(head2, facingRight2);
                            }
                            else
                            {
                                this.head2.Rotation = currentAngle + degreesRotated;
                            }
                            break;
                        // Rotate down to the floor
                        case 6:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated >= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head2.Rotation = currentAngle;

                                degreesRotated = 0;
                                degreesToRotate = -30;
                                degreesPerSecond = -120;
                                fireballState++;
                                this.head2.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                            }
                            else
                            {
                                this.head2.Rotation = currentAngle + degreesRotated;
                                // Firing during the mirrored 60 degree leg for head2.
                                timer -= elapsedTime;
                                if (timer <= 0)
                                {
                                    timer = 0.5f / numberOfFireballs;
                                    Fireball(head2, facingRight2);
                                }
                            }
                            break;
                        // Finish rotating to the intial position
                        case 7:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated <= degreesToRotate)
                            {
                                // Restores head2's recorded angle exactly and ends the sweep.
                                this.head2.Rotation = initialAngle;
                                updateState = 0;
                                timer = restTimer;
                            }
                            else
                            {
                                this.head2.Rotation = currentAngle + degreesRotated;
                            }
                            break;


                    }

                    break;

                    //fireball throwing from head3
                case 3:
                    // Same sweep again, driving head3 with facingRight3.
                    UpdateVerticalPosition(elapsedTime);
                    OscillateHorizontal(elapsedTime);
                    OscillateVertical(elapsedTime);

                    // Only head3 is kept out of aiming here.
                    LookAtNinja(true, true, false);
                    switch (fireballState)
                    {
                        // Set initial rotation transformation
                        case 0:

                            initialAngle = this.head3.Rotation;
                            currentAngle = initialAngle;

                            degreesRotated = 0;
                            this.head3.DrawModule.ReceiveMessage(new Message(MessageInfo.BossAttack, this));

                            if (facingRight3 == false)
                            {
                                fireballState = 1;
                                degreesToRotate = 30;
                                degreesPerSecond = 120;
                            }
                            else
                            {
                                fireballState = 5;
                                degreesToRotate = -30;
                                degreesPerSecond = -120;
                            }
                            break;
                        // Rotate to horizantal
                        case 1:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated >= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head3.Rotation = currentAngle;
                                fireballState++;
                                degreesRotated = 0;
                                degreesToRotate = -60;
                                degreesPerSecond = -120;
                                timer = 0.5f / numberOfFireballs;
                                // First shot of head3's left-facing sweep.
                                Fireball(head3, facingRight3);
                            }
                            else
                            {
                                this.head3.Rotation = currentAngle + degreesRotated;
                            }
                            break;
                        // Rotate down to the floor
                        case 2:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated <= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head3.Rotation = currentAngle;

                                degreesRotated = 0;
                                degreesToRotate = 30;
                                degreesPerSecond = 120;
                                fireballState++;
                                this.head3.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this)); 
                            }
                            else
                            {
                                this.head3.Rotation = currentAngle + degreesRotated;
                                // Shots during head3's downward leg.
                                timer -= elapsedTime;
                                if (timer <= 0)
                                {
                                    timer = 0.5f / numberOfFireballs;
                                    Fireball(head3, facingRight3);
                                }
                            }
                            break;
                        // Finish rotating to the intial position
                        case 3:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated >= degreesToRotate)
                            {
                                // Ends head3's sweep on its recorded angle and returns to rest.
                                this.head3.Rotation = initialAngle;
                                updateState = 0;
                                timer = restTimer;
                            }
                            else
                            {
                                this.head3.Rotation = currentAngle + degreesRotated;
                            }
                            break;
                        case 5:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated <= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head3.Rotation = currentAngle;
                                fireballState++;
                                degreesRotated = 0;
                                degreesToRotate = 60;
                                degreesPerSecond = 120;
                                timer = 0.5f / numberOfFireballs;
                                // First shot of head3's right-facing sweep.
                                Fireball(head3, facingRight3);
                            }
                            else
                            {
                                this.head3.Rotation = currentAngle + degreesRotated;
                            }
                            break;
                        // Rotate down to the floor
                        case 6:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated >= degreesToRotate)
                            {
                                currentAngle += degreesToRotate;
                                this.head3.Rotation = currentAngle;

                                degreesRotated = 0;
                                degreesToRotate = -30;
                                degreesPerSecond = -120;
                                fireballState++;
                                this.head3.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
                            }
                            else
                            {
                                this.head3.Rotation = currentAngle + degreesRotated;
                                // Shots during head3's mirrored downward leg.
                                timer -= elapsedTime;
                                if (timer <= 0)
                                {
                                    timer = 0.5f / numberOfFireballs;
                                    Fireball(head3, facingRight3);
                                }
                            }
                            break;
                        // Finish rotating to the intial position
                        case 7:
                            degreesRotated += degreesPerSecond * elapsedTime;
                            if (degreesRotated <= degreesToRotate)
                            {
                                // Restores head3's angle and ends the sweep.
                                this.head3.Rotation = initialAngle;
                                updateState = 0;
                                timer = restTimer;
                            }
                            else
                            {
                                this.head3.Rotation = currentAngle + degreesRotated;
                            }
                            break;


                    }
                    break;

                    //boss got stunned state
                case 4:

                    // While stunned the body does not follow or sway; only the stun legs below
                    // move it. All three heads keep aiming.
                    LookAtNinja(true, true, true);

                    switch (bossStunState)
                    {
                        // Set the retreating distances and speeds
                        case 0:
                            bottomBuffer = 1000;
                            bossStunState++;
                            // The retreat ends at owner X 775: from X 200 it travels 575 units to
                            // the right. If X is already 775 or more, the distance is zero or
                            // negative, and the first frame moves the body back to exactly 775.
                            distanceToTravel = 775 - this.owner.PositionX;
                            distanceTraveled = 0.0f;
                            // Resets the vertical bob so it starts fresh, toward smaller Y, once
                            // the boss is back in state 0.
                            oscillateVerticalDistance = 0;
                            oscillateVerticalDirection = -1;

                            break;

                        // Retreat from player
                        case 1:
                            
                            float deltaHorizontal = elapsedTime * retreatSpeed;
                            float newDistance = distanceTraveled + deltaHorizontal;

                            // The last step is cut to what remains, so the body lands exactly on
                            // the target X.
                            if (newDistance >= distanceToTravel)
                            {
                                deltaHorizontal = distanceToTravel - distanceTraveled;
                                MoveDemonHorizontal(deltaHorizontal);
                                bossStunState++;
                                // The timer now holds the stun wait; the stunTimer value depends
                                // on difficulty.
                                timer = stunTimer;
                            }
                            else
                            {
                                distanceTraveled += deltaHorizontal;
                                MoveDemonHorizontal(deltaHorizontal);
                            }
                            break;

                        // Wait
                        case 2:
                            timer -= elapsedTime;
                            if (timer <= 0)
                            {
                                bossStunState++;
                                distanceTraveled = 0.0f;
                                // Moving back 500 units from X 775 lands at X 275, which is
                                // OscillateHorizontal's right limit.
                                distanceToTravel = 500;
                            }
                            break;

                        // Advance back in the horizontal position
                        case 3:
                            
                            // Reuses the locals declared in state 1 of the stun machine; they
                            // share one switch scope.
                            deltaHorizontal = elapsedTime * retreatSpeed;
                            newDistance = distanceTraveled + deltaHorizontal;

                            if (newDistance >= distanceToTravel)
                            {
                                deltaHorizontal = distanceToTravel - distanceTraveled;
                                // Negative delta, so the body moves back toward smaller X.
                                MoveDemonHorizontal(-1.0f * deltaHorizontal);
                                updateState = 0;
                                // The timer is not reset on return and is at or below 0 from the
                                // wait. State 0 therefore calls CheckRange at once and may start a
                                // sweep on the next frame.
                                hitsUntilStunned = stunHealth;
                                bottomBuffer = 400;
                            }
                            else
                            {
                                distanceTraveled += deltaHorizontal;
                                MoveDemonHorizontal(-1.0f * deltaHorizontal);
                            }
                            break;
                    }

                    break;

                // Exit state: heads keep aiming and UpdateVerticalPosition moves the body toward
                // smaller Y at 700 per second.
                case -99:
                    LookAtNinja(true, true, true);
                    UpdateVerticalPosition(elapsedTime);
                    break;
            }
        }

        /// <summary>
        /// True only while updateState is 4, the whole retreat, wait and return.
        /// </summary>
        public bool Stunned
        {
            get
            {
                if (this.updateState == 4)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Rotate the heads to face the players current position
        /// </summary>
        /// <param name="update1">Should this head rotate to face the ninja</param>
        /// <param name="update2">Should this head rotate to face the ninja</param>
        /// <param name="update3">Should this head rotate to face the ninja</param>
        private void LookAtNinja(bool update1, bool update2, bool update3)
        {
            // Update the first head
            ninjaOffset = Vector2.Normalize(Globals.Ninja.AbsoloutePosition - head1.AbsoloutePosition);
            ((DemonlordNeckDraw)neck1.DrawModule).neckPosition = owner.AbsoloutePosition + neckOffset;
            ((DemonlordNeckDraw)neck1.DrawModule).headPosition = head1.AbsoloutePosition;

            // Neck endpoints are updated for every head even when its flag is false, so a sweeping
            // head's neck still follows the body and the head.
            if (update1)
            {
                // Atan of Y/X only returns -90 to 90 degrees, so this angle alone cannot point
                // left; the mirroring below covers the left half.
                head1.Rotation = MathHelper.ToDegrees((float)Math.Atan(ninjaOffset.Y / ninjaOffset.X));
                // Moves the collision box 10 units along the aim direction, away from its base
                // offset of (-16,-23).
                head1.PhysicsModule.OriginOffset = new Vector2(-16, -23) + (ninjaOffset * 10);

                // A negative X means the ninja is to the left, so the sprite is flipped and its
                // origin X switches from 24 to 40.
                if (ninjaOffset.X < 0)
                {
                    facingRight1 = false;
                    head1.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;
                    head1.DrawModule.SpriteOrigin = new Vector2(40, 46);
                }
                else
                {
                    facingRight1 = true;
                    head1.DrawModule.Mirroring = SpriteEffects.None;
                    head1.DrawModule.SpriteOrigin = new Vector2(24, 46);
                }
            }

            // Update the second head
            ninjaOffset = Vector2.Normalize(Globals.Ninja.AbsoloutePosition - head2.AbsoloutePosition);
            ((DemonlordNeckDraw)neck2.DrawModule).neckPosition = owner.AbsoloutePosition + neckOffset;
            ((DemonlordNeckDraw)neck2.DrawModule).headPosition = head2.AbsoloutePosition;

            if (update2)
            {
                // Same aiming as head1, using head2's own direction to the ninja.
                head2.Rotation = MathHelper.ToDegrees((float)Math.Atan(ninjaOffset.Y / ninjaOffset.X));
                head2.PhysicsModule.OriginOffset = new Vector2(-16, -23) + (ninjaOffset * 10);

                if (ninjaOffset.X < 0)
                {
                    facingRight2 = false;
                    head2.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;
                    head2.DrawModule.SpriteOrigin = new Vector2(40, 46);
                }
                else
                {
                    facingRight2 = true;
                    head2.DrawModule.Mirroring = SpriteEffects.None;
                    head2.DrawModule.SpriteOrigin = new Vector2(24, 46);
                }
            }

            // Update the third head
            ninjaOffset = Vector2.Normalize(Globals.Ninja.AbsoloutePosition - head3.AbsoloutePosition);
            ((DemonlordNeckDraw)neck3.DrawModule).neckPosition = owner.AbsoloutePosition + neckOffset;
            ((DemonlordNeckDraw)neck3.DrawModule).headPosition = head3.AbsoloutePosition;

            if (update3)
            {
                // Same aiming for head3.
                head3.Rotation = MathHelper.ToDegrees((float)Math.Atan(ninjaOffset.Y / ninjaOffset.X));
                head3.PhysicsModule.OriginOffset = new Vector2(-16, -23) + (ninjaOffset * 10);

                if (ninjaOffset.X < 0)
                {
                    facingRight3 = false;
                    head3.DrawModule.Mirroring = SpriteEffects.FlipHorizontally;
                    head3.DrawModule.SpriteOrigin = new Vector2(40, 46);
                }
                else
                {
                    facingRight3 = true;
                    head3.DrawModule.Mirroring = SpriteEffects.None;
                    head3.DrawModule.SpriteOrigin = new Vector2(24, 46);
                }
            }
        }

        /// <summary>
        /// Update the boss's position relevant to the ninja. Boss follow behind
        /// the ninja in the brief period of time it's ahead.
        /// </summary>
        /// <param name="elapsedTime"></param>
        private void UpdateVerticalPosition(float elapsedTime)
        {
            // Stays 0 unless one of the branches below sets it.
            float deltaVertical = 0;

            NinjaUpdate ninja = Globals.GetNinjaUpdate();
            // Following happens only when the boss is neither stunned nor exiting and the ninja is
            // above the owner; otherwise nothing moves unless the state is -99.
            if (updateState != 4 && Globals.Ninja.PositionY < owner.PositionY && ninja != null && updateState != -99)
            {
                // Check if past the bottom buffer
                if (owner.AbsoloutePosition.Y > Globals.SCREEN_HEIGHT + bottomBuffer)
                {
                    // Far below the screen, this jumps the owner to absolute Y 1020 in one step,
                    // and the next branch then lifts it.
                    deltaVertical = (1020 - owner.AbsoloutePosition.Y);
                }

                //check if offscreen and move boss up to enter the scene
                else if (owner.AbsoloutePosition.Y > 920)
                {
                    // Below absolute Y 920 the body rises at a fixed 600 per second until it is
                    // back in view.
                    deltaVertical = elapsedTime * -600;
                }

                else
                {
                    // A rising or still ninja is matched at full speed; a falling one (positive
                    // VSpeed) is followed at half speed.
                    if (ninja.VSpeed <= 0)
                    {
                        verticalSpeed = ninja.VSpeed;
                    }
                    else
                    {
                        verticalSpeed = ninja.VSpeed * 0.5f;
                    }

                    // Check if above the top buffer
                    if (Globals.Ninja.PositionY > owner.PositionY - topBuffer)
                        verticalSpeed = 0;

                    // The ninja is above, so the second argument is negative. Max picks the
                    // smaller upward step, so the body never passes the ninja's Y in one frame.
                    // Example: at -300/s and 0.016 s the step is -4.8, but with a gap of -3 the
                    // move is -3.
                    deltaVertical = Math.Max(verticalSpeed * elapsedTime, Globals.Ninja.PositionY - owner.PositionY);
                }

                MoveDemonVertical(deltaVertical);
            }

            else if (updateState == -99)
            {
                // During the exit the ninja's speed is ignored and the body rises at a fixed rate.
                verticalSpeed = -700;
                deltaVertical = verticalSpeed * elapsedTime;

                MoveDemonVertical(deltaVertical);
            }
        }

        /// <summary>
        /// Move the boss to the left and to the right cyclically 
        /// </summary>
        /// <param name="elapsedTime"></param>
        private void OscillateHorizontal(float elapsedTime)
        {
            // Sway limits are in the owner's local X.
            float leftLimit = 150;
            float rightLimit = 275;
            float deltaHorizontal = horizontalDirection * elapsedTime * oscillateHorizontalSpeed;
            float newPosition = owner.PositionX + deltaHorizontal;
            // Crossing a limit does not clamp to it. The step is reversed instead: at X 274 going
            // right by 2, newPosition 276 gives delta -2, so X ends at 272 and the direction
            // flips.
            if (newPosition <= leftLimit)
            {
                deltaHorizontal = owner.PositionX - newPosition;
                horizontalDirection = 1;
            }
            else if (newPosition >= rightLimit)
            {
                deltaHorizontal = owner.PositionX - newPosition;
                horizontalDirection = -1;
            }
            MoveDemonHorizontal(deltaHorizontal);
        }

        private void OscillateVertical(float elapsedTime)
        {
            // Each leg covers exactly 100 units; at speed 50 that takes 2 s per direction.
            float deltaVertical = elapsedTime * oscillateVerticalSpeed;

            if (deltaVertical + oscillateVerticalDistance >= 100)
            {
                // The last step is cut so the leg totals exactly 100 before the direction flips
                // and the distance resets.
                deltaVertical = 100 - oscillateVerticalDistance;
                deltaVertical *= oscillateVerticalDirection;

                oscillateVerticalDirection *= -1;

                oscillateVerticalDistance = 0;
            }
            else
            {
                oscillateVerticalDistance += deltaVertical;
                deltaVertical *= oscillateVerticalDirection;
            }

            MoveDemonVertical(deltaVertical);
        }

        /// <summary>
        /// Move the all the owner and the head's vertical positions
        /// </summary>
        /// <param name="deltaVertical"></param>
        private void MoveDemonVertical(float deltaVertical)
        {
            // The owner and the three orbit centres move by the same delta, so the heads stay in
            // place relative to the body.
            owner.PositionY += deltaVertical;
            move1.CenterY += deltaVertical;
            move2.CenterY += deltaVertical;
            move3.CenterY += deltaVertical;
        }

        /// <summary>
        /// Move the all the owner and the head's horizontal positions
        /// </summary>
        /// <param name="deltaHorizontal"></param>
        private void MoveDemonHorizontal(float deltaHorizontal)
        {
            // Horizontal version of MoveDemonVertical.
            owner.PositionX += deltaHorizontal;
            move1.CenterX += deltaHorizontal;
            move2.CenterX += deltaHorizontal;
            move3.CenterX += deltaHorizontal;
        }

        /// <summary>
        /// Shoot a fireball along the rotational path of the head
        /// </summary>
        /// <param name="head"></param>
        /// <param name="facingRight"></param>
        private void Fireball(SceneItem head, bool facingRight)
        {
            //  Distance the fireball's spawn is pushed away from the head
            float spawnOffset = 5 * 5;

            //  Create the fireball
            SceneItem fireball = new SceneItem(Globals.Game, head.Position, 0, SceneItem.Root);

            // The fireball is placed under the scene root, so it no longer follows the boss once
            // fired.
            fireball.AttachModule(new AnimatedDraw(fireball, Globals.Content.Load<Texture2D>("Textures//projectile_fireball_demonlord"), 10, 4));
            fireball.AttachModule(new BoundingBoxPhysics(fireball, Globals.Content.Load<Texture2D>("Textures//projectile_collision"), false));
            fireball.AttachModule(new DestroyOutOfBounds(fireball));
            fireball.DrawModule.Depth = 0.4f;
            fireball.DrawModule.SpriteOrigin = new Vector2(16, 16);
            // Tagged "projectile" so it can be told apart from the "boss" heads.
            fireball.Tag = new string("projectile".ToCharArray());

            // Set the fireball's rotation to the head's rotation
            if (facingRight == false)
                fireball.Rotation = head.Rotation + 90;
            else
                fireball.Rotation = head.Rotation - 90;

            // Offset the spawn of the fireball to prevent clipping
            Vector2 rot = new Vector2((float)Math.Cos(MathHelper.ToRadians(fireball.Rotation + 90)), (float)Math.Sin(MathHelper.ToRadians(fireball.Rotation + 90)));
            // Pushes the spawn point 25 units along the firing angle, rotation + 90. Facing right
            // with head rotation 0, the fireball rotation is -90, the angle is 0 and the offset is
            // (25,0). Facing left, the rotation is 90, the angle is 180 and the offset is (-25,0).
            rot *= spawnOffset;
            fireball.Position += rot;

            // Attach the necessary modules to move
            fireball.AttachModule(new DirectionalMovement(fireball, fireball.AbsolouteRotation + 90, 0, 600));
            // The projectile type and the fireball's rotation are passed to ProjectileDestroy.
            fireball.AttachModule(new ProjectileDestroy(fireball, ProjectileType.DemonlordFireball, fireball.Rotation));
        }

        /// <summary>
        /// Update the flashing animation of the boss's head after
        /// it gets stabbed.
        /// </summary>
        /// <param name="elapsedTime"></param>
        private void BossDamaged(float elapsedTime)
        {
            // Clearing headHit here ends the flash switch below once the toggles run out.
            if (damagedMode <= 0)
            {
                headHit = 0;
                damagedMode = 0;
            }
            switch (headHit)
            {
                // If the first head gets hit, flash it
                case 1:
                    // Trace from 5: toggles come every 0.05 s, and the count goes 4 (normal), 3
                    // (hit), 2 (normal), 1 (hit), 0 (normal). The head ends in its normal look,
                    // and hits are ignored for about 0.25 s.
                    if (damagedMode > 0)
                    {
                        damageTimer -= elapsedTime;
                        // damageTimer may still be negative from an earlier flash, so the first
                        // toggle can come on the very next frame.
                        if (damageTimer < 0)
                        {
                            damagedMode--;
                            if (damagedMode % 2 != 0)
                                this.head1.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                            else
                                this.head1.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));

                            damageTimer = 0.05f;
                        }
                    }
                    break;
                // If the second head gets hit, flash it
                case 2:
                    // Same flash sequence, sent to head2's draw module.
                    if (damagedMode > 0)
                    {
                        damageTimer -= elapsedTime;
                        if (damageTimer < 0)
                        {
                            damagedMode--;
                            if (damagedMode % 2 != 0)
                                this.head2.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                            else
                                this.head2.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));

                            damageTimer = 0.05f;
                        }
                    }
                    break;
                    // If the third head gets hit, flash it
                case 3:
                    // Same flash sequence for head3.
                    if (damagedMode > 0)
                    {
                        damageTimer -= elapsedTime;
                        if (damageTimer < 0)
                        {
                            damagedMode--;
                            if (damagedMode % 2 != 0)
                                this.head3.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                            else
                                this.head3.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));

                            damageTimer = 0.05f;
                        }
                    }
                    break;
            }

        }

        private void CheckRange()
        {
            // In range only when the ninja is more than 250 units above the owner, since Y grows
            // downward.
            if (Globals.Ninja.PositionY < owner.PositionY - 250)
            { 
                withinFireballRange = true;
            }
            else
            {
                withinFireballRange = false;
            }
        }

        /// <summary>
        /// Raises the index and reads all four settings again. Values already in use, such as a
        /// running timer or the remaining hit count, keep their old value until their next reset.
        /// </summary>
        public void IncreaseDifficulty()
        {
            currentDifficulty++;
            numberOfFireballs = DifficultySettings.DemonBossNumFireballs[currentDifficulty];
            restTimer = DifficultySettings.NormalStateTimer[currentDifficulty];
            stunHealth = DifficultySettings.bossStunHealth[currentDifficulty];
            stunTimer = DifficultySettings.stunTimer[currentDifficulty];           
        }

        public override void ReceiveMessage(Message message)
        {
            // Hits are ignored while a flash is running or while the boss is stunned, so each hit
            // costs one point.
            if (message.MessageInfo == MessageInfo.BossHit && damagedMode == 0 && updateState != 4)
            {
                // The message parameter is compared by reference with each head; a parameter that
                // is none of them is ignored.
                if (object.ReferenceEquals(message.MessageParam, this.head1))
                {
                    this.headHit = 1;
                    damagedMode = 5;
                    // Besides flashing the struck head, the body's own draw module is also sent
                    // BossHit.
                    this.owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                    Globals.Audio.PlaySoundEffect("snd_hit");
                    Globals.Input.VibrateController(0, 0.4f, 0.175f);
                    hitsUntilStunned--;
                    // The check is for exactly 0, so a stun health of 0 or less from the table
                    // makes the count go negative and the boss never stuns.
                    if (hitsUntilStunned == 0)
                    {
                        // A hit in the middle of a sweep drops that sweep; state 4 aims all heads
                        // again, which overwrites the head's sweep rotation.
                        updateState = 4;
                        bossStunState = 0;
                    }
                }
                else if (object.ReferenceEquals(message.MessageParam, this.head2))
                {
                    this.headHit = 2;
                    damagedMode = 5;
                    this.owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                    Globals.Audio.PlaySoundEffect("snd_hit");
                    Globals.Input.VibrateController(0, 0.4f, 0.175f);
                    // Same hit handling for head2.
                    hitsUntilStunned--;
                    if (hitsUntilStunned == 0)
                    {
                        updateState = 4;
                        bossStunState = 0;
                    }
                }
                else if (object.ReferenceEquals(message.MessageParam, this.head3))
                {
                    this.headHit = 3;
                    damagedMode = 5;
                    this.owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
                    Globals.Audio.PlaySoundEffect("snd_hit");
                    Globals.Input.VibrateController(0, 0.4f, 0.175f);
                    // Same hit handling for head3.
                    hitsUntilStunned--;
                    if (hitsUntilStunned == 0)
                    {
                        updateState=4;
                        bossStunState = 0;
                    }
                }
            }
        }
    }
}
