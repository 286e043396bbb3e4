using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
	/// <summary>
	/// Plain field bag for platform generation. The empty constructor leaves the numbers at zero
	/// and LastPlatform and PrimaryContainer null until they are set.
	/// </summary>
	public class PlatformContainer
	{
		public PlatformType Platform;
		public EnemyType Enemy;
		public SceneItem LastPlatform;
		
		// The minimum distance between platforms created
		public float MinDistance;
		// A range of distance between platforms
		public float DistanceRange;
		// The distance between the new platform and it's parent
		public float NextDistance;
		
		// The minimum deviation placed on the position
		public float MinPosition;
		// A range of deviation on the platform position
		public float PositionRange;
		// The chance that enemies will spawn
		public float EnemyChance;
		
		// Used to create projectiles and spike traps to incorporate them into the level design
		public PlatformContainer PrimaryContainer;
		
		public PlatformContainer()
		{
			
		}
	}
}
