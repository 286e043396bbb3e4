/*
 * Times an archer's repeating shot cycle: a random wait, then a fixed attack pose, then an arrow
 * spawn. Update adds elapsed seconds to elapsedTime and switches between two phases on
 * archerAttacking. At the start of each phase it sends the owner's draw module an ArcherAttack or
 * ArcherWait message. Time left over past each threshold carries into the next phase instead of
 * being dropped.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
	internal class ArcherUpdate : UpdateModule
	{
		/// <summary>
		/// Seconds the attack phase lasts before the arrow appears, independent of the random wait.
		/// </summary>
		const float ATTACKINGTIME = .5f;
		float minTimeBetweenShots;
		float rangeTimeBetweenShots;
		float timeBetweenShots;
		
		float elapsedTime;
		bool archerAttacking;
		public ArcherUpdate(SceneItem owner, float minTimeBetweenShots, float rangeTimeBetweenShots) : base(owner) 
		{
			this.minTimeBetweenShots = minTimeBetweenShots;
			this.rangeTimeBetweenShots = rangeTimeBetweenShots;
			// The wait is drawn uniformly from [min, min + range); e.g. min 2 and range 1 give a
			// wait between 2 and 3 seconds.
			timeBetweenShots = minTimeBetweenShots + (float)Globals.Random.NextDouble()*rangeTimeBetweenShots;
			// Starting part-way through the first wait staggers archers created together so they
			// do not all fire at once.
			elapsedTime = (float)Globals.Random.NextDouble()*timeBetweenShots;
			archerAttacking = false;
		}

		public override void Update(GameTime gameTime)
		{
			elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
			if(!archerAttacking && elapsedTime >= timeBetweenShots)
			{
				// Subtracting instead of zeroing keeps the overshoot; e.g. 2.1 elapsed against a
				// 2.0 wait leaves 0.1 toward the attack phase.
				elapsedTime = elapsedTime - timeBetweenShots;
				timeBetweenShots = minTimeBetweenShots + (float)Globals.Random.NextDouble()*rangeTimeBetweenShots;
				SendMessage(new Message(MessageInfo.ArcherAttack, this), owner.DrawModule);
				archerAttacking = true;
			}
			else if(archerAttacking && elapsedTime >= ATTACKINGTIME)
			{
				elapsedTime = elapsedTime - ATTACKINGTIME;
				
				
				// The arrow is added under the scene root at an offset from the archer, so it is
				// not a child of the archer.
				SceneItem.Root.AddChild(ObjectFactory.CreatePlatform(new Vector2(owner.PositionX + 21, 
						owner.PositionY + 8), PlatformType.Arrow));
				SendMessage(new Message(MessageInfo.ArcherWait, this), owner.DrawModule);
				archerAttacking = false;
			}
		}
	
	}
}
