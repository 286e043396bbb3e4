using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System.Collections.ObjectModel;


namespace NinjaGuardian
{
	/// <summary>
	/// Collision test using axis-aligned bounding rectangles only.
	/// </summary>
	public class BoundingBoxPhysics : PhysicsModule
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public BoundingBoxPhysics(SceneItem owner, Texture2D collisionMask, bool tester)
			: base(owner, collisionMask, tester)
		{
		}


		// turn a List into a ReadOnlyCollection, as per spec
		public override SceneItem TestForCollisions(List<SceneItem> siblings)
		{
			// AsReadOnly wraps the list without copying it.
			return TestForCollisions(siblings.AsReadOnly());
		}

		/// <summary>
		/// Tests for collisions against the colliders of all of the given siblings
		/// </summary>
		/// <param name="siblings">the SceneItems to test against</param>
		/// <returns>the first sibling whose bounding rectangle collides with this one's
		/// or NULL if no collisions occured</returns>
		public override SceneItem TestForCollisions(ReadOnlyCollection<SceneItem> siblings)
		{
			// Only the first overlapping sibling is returned, so sibling order decides which one
			// is reported.
			foreach(SceneItem sib in siblings)
			{
				// make sure we aren't checking agains ourself and that the sibling in fact
				// has a physics module before we test for a collision
				if (sib.PhysicsModule != null && SceneItem.SceneItemComparer.Compare(this.owner, sib) != 0)
				{
					if (RectanglesIntersect(this.BoundingRectangle, sib.PhysicsModule.BoundingRectangle))
					{
						return sib;
					}
				}
			}
			return null;
		}

		// returns true if the two given rectangles' intersect
		private bool RectanglesIntersect(Rectangle a, Rectangle b)
		{
			// Strict comparisons mean rectangles that only share an edge do not count. Example:
			// a.Right 10 and b.Left 10 gives no hit.
			return (a.Right > b.Left && a.Left < b.Right &&
				a.Bottom > b.Top && a.Top < b.Bottom);
		}

	}
}
