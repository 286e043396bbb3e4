/*
 * Runs one boss head as a per-frame state machine: it walks in from off-screen, follows a randomly
 * jittered elliptical path while turning toward the ninja, and from time to time winds up into a
 * fireball sweep or a lunge. Heads that share a list from SetDemonHeads keep their special
 * countdowns in step and attack together only when all are idle and due. A BossHit message costs
 * one health point, starts a flicker and sends the head off-screen to walk back in. At zero health
 * it leaves a falling grey corpse and neck and stops the state machine.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
namespace NinjaGuardian {
	public class DemonBossHeadUpdate : UpdateModule {
		private int numberOfPoints;
		private Path headPath;
		private List<Microsoft.Xna.Framework.Vector2> points;
		private PathMovement headPathMovement;

		private Vector2 originPosition;
		private bool rotateClockwise;
		private float theta;
		private float deltaTheta;
		private float minRadius;
		private float range;
		private float speed;
		/// <summary>
		/// Total seconds from a hit until the head starts walking back in: the time spent
		/// retreating in state -3 plus the wait in state -4.
		/// </summary>
		private float runAwayTimer = 2.5f;

		private DemonlordNeckDraw neck;
		private HealthDraw healthBar;
		/// <summary>
		/// Flicker steps left after a hit. It is set to 5 and counted down once every 0.05 s in
		/// Update; odd values show the hit look and even values the normal look.
		/// </summary>
		private int damagedMode;
		private bool bossDead;
		private float damageTimer;

		private bool fireballAttack;
		/// <summary>
		/// Main state: -2 wait for the ninja, -1 walk in, 0 follow the path, 1 wind-up, 2 fireball
		/// sweep, 3 lunge, -3 retreat after a hit, -4 wait off-screen, -99 ninja finished.
		/// </summary>
		private int updateState;
		private int lungeState;
		private int fireballState;
    /// <summary>
    /// Countdown shared by several states: the wind-up, fireball spacing, retreat timing and the
    /// off-screen wait. Other heads reach it as GeneralTimer.
    /// </summary>
    private float timer;
		private int numberOfFireballs;
		private float initialAngle;
		private float degreesToRotate;
		private float degreesRotated;
		private float degreesPerSecond;
		private float currentAngle;

		private Vector2 positionBeforeNinja;
		private int initialDirection;
		private Vector2 ninjaOffset;
		private bool facingRight;
		private float travelSpeed;
		private Vector2 lungeVector;
		private float distanceTraveled;
		private float distanceToTravel;
		private float normalStateTimer;
		/// <summary>
		/// Seconds left before the next special attack. SetSpecialTimer keeps it equal across
		/// heads, and it is reset to normalStateTimer after each attack.
		/// </summary>
		private float timeUntilSpecial;

		/// <summary>
		/// Other heads to coordinate with. It stays null until SetDemonHeads is called;
		/// OtherBossesReady and SetSpecialTimer skip the list when it is null.
		/// </summary>
		private List<DemonBossHeadUpdate> demonHeads;

		public DemonBossHeadUpdate(SceneItem owner, Vector2 originPosition, int numberOfPoints, bool rotateClockwise, float minRadius, float range, float speed, DemonlordNeckDraw neck, HealthDraw healthBar, bool fireballAttack, int numberOfFireballs, float normalStateTimer) : base(owner) {
			this.originPosition = originPosition;
			this.numberOfPoints = numberOfPoints;
			this.rotateClockwise = rotateClockwise;
			// Splits a full turn evenly between the path points, with negative steps when
			// clockwise. For 6 points the step is 60 degrees, or -60 when clockwise.
			if (rotateClockwise)
				deltaTheta = -360.0f / numberOfPoints;
			else
				deltaTheta = 360.0f / numberOfPoints;
			this.minRadius = minRadius;
			this.range = range;
			this.speed = speed;
			this.neck = neck;
			this.healthBar = healthBar;
			this.fireballAttack = fireballAttack;
			this.numberOfFireballs = numberOfFireballs;
			this.normalStateTimer = normalStateTimer;
			this.timer = normalStateTimer;
			this.timeUntilSpecial = normalStateTimer;
			demonHeads = null;

			updateState = -2;
			lungeState = 0;
			fireballState = 0;
			damagedMode = 0;
			bossDead = false;

			// GetPath must run first because the start position below is placed relative to the
			// path's first point. That read of Points[0] needs numberOfPoints to be at least one.
			GetPath();
			// A head whose origin lies left of x=200 starts 300 units left of the path start and
			// walks right (initialDirection 1). Any other head starts 300 units to the right and
			// walks left.
			if (originPosition.X < 200) {
				positionBeforeNinja = new Vector2(headPath.Points[0].X - 300, headPath.Points[0].Y);
				owner.Position = positionBeforeNinja;
				initialDirection = 1;
			}
			else {
				positionBeforeNinja = new Vector2(headPath.Points[0].X + 300, headPath.Points[0].Y);
				owner.Position = positionBeforeNinja;
				initialDirection = -1;
			}
			// The walk-in covers 300 units at 300 units per second, so entry takes one second once
			// state -1 begins.
			distanceToTravel = 300;
			distanceTraveled = 0;
			travelSpeed = 300;
			neck.headPosition = owner.AbsoloutePosition;
		}

		public override void Update(GameTime gameTime) {
			float elapsedSeconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
			// The flicker runs before the bossDead check, so it still finishes after the killing
			// hit. Each step fires once damageTimer drops below zero. From 5 the steps go 4
			// normal, 3 hit, 2 normal, 1 hit, 0 normal, ending on the normal look.
			if (damagedMode > 0) {
				damageTimer -= elapsedSeconds;
				if (damageTimer < 0) {
					damagedMode--;
					if (damagedMode % 2 == 1)
						owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
					else
						owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
					damageTimer = 0.05f;
				}
			}
			if (!bossDead) {
				switch (updateState) {
					// After the ninja finishes, the head keeps orbiting and tracking; no
					// transition leaves this state.
					case -99: {
						headPathMovement.Update(gameTime);
						LookAtNinja();
						break;
					}
					// Off-screen wait after a retreat. When the timer expires, the walk-in
					// distance is reset and control goes back to state -1. That walk-in uses the
					// current travelSpeed: 250 after any lunge, 300 before one.
					case -4: {
						timer -= elapsedSeconds;
						if (timer <= 0) {
              updateState = -1;
							distanceToTravel = 300;
							distanceTraveled = 0;
              timer = normalStateTimer;
						}
						break;
					}
					// Retreats after a hit at 500 units per second, opposite to the original
					// walk-in, while timer records how long this takes. On arrival the head snaps
					// back to its off-screen start, and the wait becomes runAwayTimer minus that
					// time: a 0.8 s retreat leaves a 1.7 s wait.
					case -3: {
						float distance = 500.0f * elapsedSeconds;
						neck.headPosition = owner.AbsoloutePosition;
						if (distanceTraveled + distance >= distanceToTravel) {
							updateState--;
							owner.Position = positionBeforeNinja;
							timer = runAwayTimer - timer;
						}
						else {
							timer += elapsedSeconds;
							owner.PositionX += distance * initialDirection * -1;
							distanceTraveled += distance;
						}
						break;
					}
					// Idles until the ninja's y position becomes positive, then starts the
					// walk-in.
					case -2: {
						if (Globals.Ninja.AbsoloutePosition.Y > 0) {
							updateState++;
						}
						break;
					}
					// Walks toward the path start and snaps exactly onto the first point on the
					// final step rather than overshooting. Path following then begins, and the
					// special countdown is brought in line with the other heads.
					case -1: {
						float distance = travelSpeed * elapsedSeconds;
						if (distanceTraveled + distance >= distanceToTravel) {
							owner.Position = headPath.Points[0];
							updateState++;
							headPathMovement = new PathMovement(owner, headPath, Vector2.Zero, speed);
							SetSpecialTimer();
							// Restores the boss tag that ReceiveMessage replaces with boss_hit.
							owner.Tag = new String("boss".ToCharArray());
						}
						else {
							distanceTraveled += distance;
							owner.PositionX += initialDirection * distance;
						}
						LookAtNinja();
						break;
					}
					case 0: {
						timeUntilSpecial -= elapsedSeconds;
						NinjaUpdate ninja = Globals.GetNinjaUpdate();
						if (ninja != null && ninja.State == NinjaState.Finish)
							updateState = -99;
						else {
							// An attack starts only when this head's countdown has expired and
							// every listed head is in state 0 with its countdown expired. This
							// head then puts all listed heads into a 0.25 s wind-up and resets
							// their countdowns.
							if (timeUntilSpecial <= 0 && OtherBossesReady()) {
								foreach (DemonBossHeadUpdate db in demonHeads) {
									db.GeneralTimer = 0.25f;
									db.UpdateState = 1;
									db.owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossAttack, this));
									fireballAttack = !fireballAttack;
									db.TimeUntilSpecial = normalStateTimer;
								}
							}
							else {
								headPathMovement.Update(gameTime);
								LookAtNinja();
							}
						}
						break;
					}
					// Wind-up: the head keeps tracking the ninja until the 0.25 s timer expires,
					// then switches attack type through fireballAttack, which the fireball branch
					// clears and the lunge branch sets.
					case 1: {
						timer -= elapsedSeconds;
						LookAtNinja();
						if (timer <= 0) {
							if (fireballAttack) {
								updateState = 2;
								initialAngle = owner.Rotation;
								currentAngle = initialAngle;
								degreesRotated = 0.0f;
								fireballAttack = false;
								// Facing left, the sweep first turns +30 degrees and runs
								// sub-states 0 to 3. Facing right, it mirrors with -30 and runs
								// sub-states 4 to 7. At 120 degrees per second the opening turn
								// takes 0.25 s.
								if (!facingRight) {
									fireballState = 0;
									degreesToRotate = 30.0f;
									degreesPerSecond = 120.0f;
								}
								else {
									fireballState = 4;
									degreesToRotate = -30.0f;
									degreesPerSecond = -120.0f;
								}
							}
							else {
								updateState = 3;
								lungeState = 0;
								// Lunges along the head's current facing. LookAtNinja leaves the
								// rotation within -90..90 degrees, so a left-facing head must
								// reverse the vector.
								lungeVector = new Vector2((float)Math.Cos(MathHelper.ToRadians(owner.Rotation)), (float)Math.Sin(MathHelper.ToRadians(owner.Rotation)));
								if (!facingRight)
									lungeVector *= -1;
								distanceTraveled = 0;
								// The lunge goes out 250 units at 500 per second (0.5 s) and comes
								// back at half speed (1 s).
								travelSpeed = 500;
								distanceToTravel = 250;
								fireballAttack = true;
							}
						}
						break;
					}
					case 2: {
						// Each sweep turns out 30 degrees, pauses 0.1 s and fires, then sweeps 60
						// degrees back at 60 degrees per second (one second), firing every
						// 1/numberOfFireballs seconds. It ends by turning 30 degrees back. With 5
						// fireballs that is one at the pause and about one every 0.2 s during the
						// sweep.
						switch (fireballState) {
							case 0: {
								degreesRotated += degreesPerSecond * elapsedSeconds;
								// Once the accumulated turn passes the target, the exact target
								// angle is committed, so frame-time overshoot never builds up in
								// currentAngle.
								if (degreesRotated >= degreesToRotate) {
									currentAngle += degreesToRotate;
									owner.Rotation = currentAngle;
									fireballState++;
									timer = 0.1f;
									degreesRotated = 0.0f;
									degreesToRotate = -60.0f;
									degreesPerSecond = -60.0f;
								}
								else {
									owner.Rotation = currentAngle + degreesRotated;
								}
								break;
							}
							case 1: {
								timer -= elapsedSeconds;
								if (timer <= 0) {
									fireballState++;
									timer = 1.0f / numberOfFireballs;
									Fireball();
								}
								break;
							}
							case 2: {
								degreesRotated += degreesPerSecond * elapsedSeconds;
								// degreesRotated falls here, so the test is <= against the
								// negative target.
								if (degreesRotated <= degreesToRotate) {
									currentAngle += degreesToRotate;
									owner.Rotation = currentAngle;
									degreesRotated = 0.0f;
									degreesToRotate = 30.0f;
									degreesPerSecond = 120.0f;
									timer = 0.1f;
									fireballState++;
								}
								else {
									owner.Rotation = currentAngle + degreesRotated;
									timer -= elapsedSeconds;
									if (timer <= 0) {
										timer = 1.0f / numberOfFireballs;
										Fireball();
									}
								}
								break;
							}
							// The return turn is not added to currentAngle. The rotation is set
							// straight back to initialAngle instead, since +30, -60 and +30 net to
							// zero.
							case 3: {
								degreesRotated += degreesPerSecond * elapsedSeconds;
								if (degreesRotated >= degreesToRotate) {
									owner.Rotation = initialAngle;
									updateState = 0;
									owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
								}
								else {
									owner.Rotation = currentAngle + degreesRotated;
								}
								break;
							}
							// Mirror of sub-states 0 to 3 with every sign reversed, for a
							// right-facing head.
							case 4: {
								degreesRotated += degreesPerSecond * elapsedSeconds;
								if (degreesRotated <= degreesToRotate) {
									currentAngle += degreesToRotate;
									owner.Rotation = currentAngle;
									fireballState++;
									timer = 0.1f;
									degreesRotated = 0.0f;
									degreesToRotate = 60.0f;
									degreesPerSecond = 60.0f;
								}
								else {
									owner.Rotation = currentAngle + degreesRotated;
								}
								break;
							}
							case 5: {
								timer -= elapsedSeconds;
								if (timer <= 0) {
									fireballState++;
									timer = 1.0f / numberOfFireballs;
									Fireball();
								}
								break;
							}
							case 6: {
								degreesRotated += degreesPerSecond * elapsedSeconds;
								if (degreesRotated >= degreesToRotate) {
									currentAngle += degreesToRotate;
									owner.Rotation = currentAngle;
									degreesRotated = 0.0f;
									degreesToRotate = -30.0f;
									degreesPerSecond = -120.0f;
									fireballState++;
								}
								else {
									owner.Rotation = currentAngle + degreesRotated;
									timer -= elapsedSeconds;
									if (timer <= 0) {
										timer = 1.0f / numberOfFireballs;
										Fireball();
									}
								}
								break;
							}
							case 7: {
								degreesRotated += degreesPerSecond * elapsedSeconds;
								if (degreesRotated <= degreesToRotate) {
									owner.Rotation = initialAngle;
									updateState = 0;
									owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
								}
								else {
									owner.Rotation = currentAngle + degreesRotated;
								}
								break;
							}
						}
						break;
					}
					case 3: {
						// Both legs clamp their last step, so each covers exactly distanceToTravel
						// and the head ends where it started.
						switch (lungeState) {
							case 0: {
								float distance = elapsedSeconds * travelSpeed;
								if (distanceTraveled + distance >= distanceToTravel) {
									distance = distanceToTravel - distanceTraveled;
									owner.PositionX += distance * lungeVector.X;
									owner.PositionY += distance * lungeVector.Y;
									// Reset for the return leg, which reuses distanceToTravel at
									// half speed along the reversed vector.
									distanceTraveled = 0;
									travelSpeed *= 0.5f;
									lungeState++;
									lungeVector *= -1;
									owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
								}
								else {
									distanceTraveled += distance;
									owner.PositionX += distance * lungeVector.X;
									owner.PositionY += distance * lungeVector.Y;
								}
								// The neck is updated here on every lunge frame because
								// LookAtNinja, which normally does it, is not called during the
								// lunge.
								neck.headPosition = owner.AbsoloutePosition;
								break;
							}
							case 1: {
								float distance = elapsedSeconds * travelSpeed;
								if (distanceTraveled + distance >= distanceToTravel) {
									distance = distanceToTravel - distanceTraveled;
									owner.PositionX += distance * lungeVector.X;
									owner.PositionY += distance * lungeVector.Y;
									updateState = 0;
								}
								else {
									distanceTraveled += distance;
									owner.PositionX += distance * lungeVector.X;
									owner.PositionY += distance * lungeVector.Y;
								}
								neck.headPosition = owner.AbsoloutePosition;
								break;
							}
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// Returns a radius in [minRadius, minRadius + range), since NextDouble is always below 1.
		/// </summary>
		private float RandomizeRadius() {
			return minRadius + (range * (float)(Globals.Random.NextDouble()));
		}

    /// <summary>
    /// Places one point per deltaTheta step around originPosition on an ellipse scaled 12 times the
    /// radius across and 5 times down, each point with its own random radius. Example: 4
    /// counter-clockwise points with radius 10 give offsets of about (120,0), (0,50), (-120,0),
    /// (0,-50). theta starts at 0, and deltaTheta is zeroed afterwards.
    /// </summary>
    private Path GetPath() {
			points = new List<Microsoft.Xna.Framework.Vector2>(numberOfPoints);
      for (int i = 0; i < numberOfPoints; i++) {
        float currentRadius = RandomizeRadius();
        float x = 12 * currentRadius * (float)Math.Cos(MathHelper.ToRadians(theta));
        float y = 5 * currentRadius * (float)Math.Sin(MathHelper.ToRadians(theta));
        points.Add(new Microsoft.Xna.Framework.Vector2(originPosition.X + x, originPosition.Y + y));
        theta += deltaTheta;
      }
			deltaTheta = 0;
      headPath = new Path(points);
      return headPath;
    }

		/// <summary>
		/// Atan of y/x only spans -90..90 degrees, so a left-facing head is handled by flipping the
		/// sprite and swapping its origin rather than rotating past 90. A ninja straight above or
		/// below gives x = 0 and an angle of ±90. The collision origin is shifted 10 units toward
		/// the ninja.
		/// </summary>
		private void LookAtNinja() {
			ninjaOffset = Vector2.Normalize((Globals.Ninja.AbsoloutePosition - owner.AbsoloutePosition));
			neck.headPosition = owner.AbsoloutePosition;
			owner.Rotation = MathHelper.ToDegrees((float)(Math.Atan(ninjaOffset.Y / ninjaOffset.X)));
			owner.PhysicsModule.OriginOffset = new Vector2(-16, -23) + (ninjaOffset * 10);
			if (ninjaOffset.X < 0) {
				facingRight = false;
				owner.DrawModule.Mirroring = Microsoft.Xna.Framework.Graphics.SpriteEffects.FlipHorizontally;
				owner.DrawModule.SpriteOrigin = new Vector2(40, 46);
			}
			else {
				facingRight = true;
				owner.DrawModule.Mirroring = Microsoft.Xna.Framework.Graphics.SpriteEffects.None;
				owner.DrawModule.SpriteOrigin = new Vector2(24, 46);
			}
		}

		/// <summary>
		/// Spawns a root-level projectile 25 units ahead of the head's position. Its rotation is
		/// the head's ±90, and both the spawn offset and its heading use rotation + 90. Facing
		/// right with head rotation 0, that gives rotation -90 and heading 0, straight right.
		/// Facing left turns the heading 180 degrees.
		/// </summary>
		private void Fireball() {
			float firballDistance = 25;
			SceneItem fireball = new SceneItem(Globals.Game, owner.Position, 0, SceneItem.Root);
			fireball.AttachModule(new AnimatedDraw(fireball, Globals.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures//projectile_fireball_demonlord"), 10, 4));
			fireball.AttachModule(new BoundingBoxPhysics(fireball, Globals.Content.Load<Microsoft.Xna.Framework.Graphics.Texture2D>("Textures//projectile_collision"), false));
			fireball.AttachModule(new DestroyOutOfBounds(fireball));
			fireball.DrawModule.Depth = 0.4f;
			fireball.DrawModule.SpriteOrigin = new Vector2(16, 16);
			fireball.Tag = new String("projectile".ToCharArray());
			if (!facingRight)
				fireball.Rotation = owner.Rotation + 90;
			else
				fireball.Rotation = owner.Rotation - 90;
			Vector2 offset = new Vector2((float)Math.Cos(MathHelper.ToRadians(fireball.Rotation + 90)), (float)Math.Sin(MathHelper.ToRadians(fireball.Rotation + 90)));
			offset *= firballDistance;
			fireball.Position += offset;
			fireball.AttachModule(new DirectionalMovement(fireball, fireball.AbsolouteRotation + 90, 0, 150));
			fireball.AttachModule(new ProjectileDestroy(fireball, ProjectileType.DemonlordFireball, fireball.Rotation));
		}

		/// <summary>
		/// A hit tags the owner boss_hit, costs one health point and starts the five-step flicker.
		/// At exactly zero health the sender is told the boss died, the corpse is built and
		/// bossDead stops the state machine. Otherwise the head retreats.
		/// </summary>
		public override void ReceiveMessage(Message message) {
			if (message.MessageInfo == MessageInfo.BossHit) {
				owner.Tag = new String("boss_hit".ToCharArray());
				healthBar.BossHealth--;
				damagedMode = 5;
				owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossHit, this));
				Globals.Audio.PlaySoundEffect("snd_hit");
				Globals.Input.VibrateController(0.0f, 0.4f, 0.175f);
				if (healthBar.BossHealth == 0) {
					owner.DrawModule.ReceiveMessage(new Message(MessageInfo.BossNormal, this));
					message.Sender.ReceiveMessage(new Message(MessageInfo.DemonBossDead, this));
					CreateDead();
					healthBar.Destroy();
					bossDead = true;
				}
				else {
					RunAway();
				}
			}
			base.ReceiveMessage(message);
		}

		/// <summary>
		/// Greys out the head and starts gravity on it after 0.5 s. It then rebuilds the neck as
		/// separate grey sprites from the GetSpineInfo entries (x, y, rotation). Later entries fall
		/// sooner: with 4 entries the delays are 1.7, 1.4, 1.1 and 0.8 s.
		/// </summary>
		private void CreateDead() {
			owner.Tag = new String("boss_dead".ToCharArray());
			owner.DrawModule.BlendColorAlpha = Color.Gray;
			owner.DrawModule.Depth = 0.98f;
			Timer t = new Timer(0.5f);
			t.AttachTimerModule(new AddGravityTimer(owner, t));
			owner.AddTimer(t);
			List<Vector3> spineInfo = neck.GetSpineInfo();
			for (int i = 0; i < spineInfo.Count; i++) {
				Vector3 segment = spineInfo[i];
				SceneItem neckSegment = new SceneItem(Globals.Game, Vector2.Zero, 0, SceneItem.Root);
				neckSegment.AbsoloutePosition = new Vector2(segment.X, segment.Y);
				neckSegment.AbsolouteRotation = segment.Z;
				neckSegment.AttachModule(new DrawModule(neckSegment, Globals.Content.Load<Texture2D>("Textures\\boss_demonlord_neck")));
				neckSegment.DrawModule.BlendColorAlpha = Color.Gray;
				neckSegment.DrawModule.Depth = 0.99f;
				neckSegment.DrawModule.Mirroring = neck.Mirroring;
				neckSegment.DrawModule.SpriteOrigin = new Vector2((float)(neckSegment.DrawModule.Sprite.Width / 2), (float)(neckSegment.DrawModule.Sprite.Height / 2));
				Timer gravityTimer = new Timer((spineInfo.Count - i) * 0.3f + 0.5f);
				gravityTimer.AttachTimerModule(new AddGravityTimer(neckSegment, gravityTimer));
				neckSegment.AddTimer(gravityTimer);
			}
		}

		/// <summary>
		/// Left-side heads retreat left until x = -50 (a distance of x + 50), and right-side heads
		/// retreat right until x = 450. The timer is zeroed so state -3 can measure the retreat
		/// time.
		/// </summary>
		private void RunAway() {
			updateState = -3;
			if (originPosition.X < 200) {
				owner.Rotation = 0;
				distanceToTravel = owner.AbsoloutePosition.X + 50;
				distanceTraveled = 0;
				timer = 0;
			}
			else {
				owner.Rotation = 0;
				distanceToTravel = 450 - owner.AbsoloutePosition.X;
				distanceTraveled = 0;
				timer = 0;
			}
		}

		public void SetDemonHeads(List<DemonBossHeadUpdate> demonHeads) {
			this.demonHeads = demonHeads;
		}

		/// <summary>
		/// True when every listed head is in state 0 with an expired countdown, and also true when
		/// there is no list.
		/// </summary>
		private bool OtherBossesReady() {
			if (demonHeads != null) {
				foreach (DemonBossHeadUpdate db in demonHeads) {
					if (db.UpdateState != 0 || db.TimeUntilSpecial > 0)
						return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Gives every listed head the smallest countdown found among this head and the list; for
		/// example, 3.0 and 1.2 both become 1.2. Heads that entered at different times then attack
		/// together.
		/// </summary>
		private void SetSpecialTimer() {
			float time = timeUntilSpecial;
			if (demonHeads != null) {
				foreach (DemonBossHeadUpdate db in demonHeads) {
					if (db.TimeUntilSpecial < time)
						time = db.TimeUntilSpecial;
				}
				foreach (DemonBossHeadUpdate db in demonHeads) {
					db.TimeUntilSpecial = time;
				}
			}
		}

		/// <summary>
		/// Other heads read and write this while coordinating attacks.
		/// </summary>
		public int UpdateState {
			get { return updateState; }
			set { updateState = value; }
		}

		public float GeneralTimer {
			get { return timer; }
			set { timer = value; }
		}

		public float TimeUntilSpecial {
			get { return timeUntilSpecial; }
			set { timeUntilSpecial = value; }
		}
  }
}
