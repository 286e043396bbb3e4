/*
 * Moves its owner ballistically: the starting velocity comes from direction and speed, and gravity
 * is added to the vertical velocity on every update. Optionally, the owner's rotation follows its
 * direction of travel.
 */
using System;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
	internal class GravityUpdate : UpdateModule
	{
		private Vector2 direction;				// The initial direction the ninja will move before gravity engages
		private float speed;
		private Vector2 velocity;
		private float gravity;
		private bool rotateTowardsMovement;
		public GravityUpdate(SceneItem owner, Vector2 direction, float speed, float gravity, bool rotateTowardsMovement) : base(owner)
		{
			this.direction = direction;
			this.speed = speed;
			direction.Normalize();
			velocity = direction * speed;
			this.gravity = gravity;
			this.rotateTowardsMovement = rotateTowardsMovement;
		}

		public override void Update(GameTime gameTime)
		{
			float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
			float rotation;
			// Velocity changes before position, so this frame's gravity already affects this
			// frame's step; e.g. gravity 100 over 0.5 s adds 50 to velocity.Y before the move.
			velocity.Y += gravity * elapsedTime;
			owner.PositionX += velocity.X * elapsedTime;
			owner.PositionY += velocity.Y * elapsedTime;
			if (rotateTowardsMovement)
			{
				rotation = MathHelper.ToDegrees((float)Math.Atan(velocity.Y/velocity.X));
				// Atan covers only -90 to 90 degrees, so leftward motion adds 180 to give the full
				// heading.
				rotation = velocity.X < 0 ? rotation + 180 : rotation;
				// Subtracts a quarter turn from the heading before storing it; e.g. moving
				// straight right (heading 0) gives a rotation of -90.
				owner.Rotation = rotation - 90;		
			}
		}
	
	}
}
