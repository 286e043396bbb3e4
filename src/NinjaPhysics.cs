/*
 * Collision test for the ninja: it checks the ninja's bounding rectangle against each sibling that
 * has a physics module, and returns the first sibling it overlaps, or null. While
 * Globals.NinjaAttack is set and the other item is tagged enemy, boss or miniboss, or otherwise
 * while Globals.ShieldOn is set, the ninja's rectangle is grown by 8 pixels on every side before
 * the test.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.ObjectModel;

namespace NinjaGuardian
{
    public class NinjaPhysics : PhysicsModule
    {
        public NinjaPhysics(SceneItem owner, Texture2D collisionMask, bool tester)
            : base(owner, collisionMask, tester)
        {
        }

        public override SceneItem TestForCollisions(List<SceneItem> siblings)
        {
            // The list overload wraps the list read-only and reuses the collection overload, so
            // both follow one rule.
            return TestForCollisions(siblings.AsReadOnly());
        }

        public override SceneItem TestForCollisions(ReadOnlyCollection<SceneItem> siblings)
        {
            foreach (SceneItem item in siblings)
            {
                // Items without physics are skipped, and so is the ninja itself, which the
                // comparer reports as 0.
                if (item.PhysicsModule != null && SceneItem.SceneItemComparer.Compare(this.owner, item) != 0)
                {
                    Rectangle my = this.BoundingRectangle;
                    Rectangle other = item.PhysicsModule.BoundingRectangle;

                    if (Globals.NinjaAttack && item.Tag != null && ((string)item.Tag == "enemy" || (string)item.Tag == "boss" || (string)item.Tag == "miniboss"))
                    {
                        // BoundingRectangle builds a new rectangle on each call, so inflating this
                        // local copy leaves the module unchanged; Inflate(8, 8) adds 16 to both
                        // width and height.
                        my.Inflate(8, 8);
                    }
                    else if (Globals.ShieldOn)
                    {
                        my.Inflate(8, 8);
                    }

                    if (RectanglesIntersect(my, other))
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        bool RectanglesIntersect(Rectangle a, Rectangle b)
        {
            // The comparisons are strict, so rectangles that only share an edge do not collide,
            // e.g. a.Right 100 and b.Left 100.
            return a.Right > b.Left && a.Left < b.Right && a.Bottom > b.Top && a.Top < b.Bottom;
        }
    }
}
