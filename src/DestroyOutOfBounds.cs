/*
 * Each frame, destroys its owner once the owner's absolute position leaves an allowed area. The
 * area depends on the current level direction.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class DestroyOutOfBounds : UpdateModule
    {
        public DestroyOutOfBounds(SceneItem owner)
            : base(owner)
        {
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            Vector2 position = this.owner.AbsoloutePosition;
            // For each direction only the two side bounds and one end are checked. For Up it is
            // the bottom end, Y above 920, so items above the top edge are kept. The checks are
            // strict, so a position exactly on a bound survives, e.g. Y = 920 in an Up level.
            switch (Globals.LevelDirection)
            {
                case LevelDirection.Up:
                    if (position.X < 0.0f || position.X > Globals.VERTICAL_LEVEL_WIDTH || position.Y > 920.0f)
                    {
                        this.owner.Destroy(false);
                    }
                    break;
                case LevelDirection.Down:
                    if (position.X < 0.0f || position.X > Globals.VERTICAL_LEVEL_WIDTH || position.Y < -200.0f)
                    {
                        this.owner.Destroy(false);
                    }
                    break;
                case LevelDirection.Left:
                    if (position.Y < Globals.HORIZONTAL_LEVEL_TOP_SIDE || position.Y > Globals.HORIZONTAL_LEVEL_BOTTOM_SIDE || position.X > 1480.0f)
                    {
                        this.owner.Destroy(false);
                    }
                    break;
                case LevelDirection.Right:
                    if (position.Y < Globals.HORIZONTAL_LEVEL_TOP_SIDE || position.Y> Globals.HORIZONTAL_LEVEL_BOTTOM_SIDE || position.X < -200.0f)
                    {
                        this.owner.Destroy(false);
                    }
                    break;
                // A still level uses a fixed box of X from -200 to 600 and Y from -200 to 920. A
                // direction with no case here never destroys anything.
                case LevelDirection.Still:
                    if (position.Y < -200.0f || position.Y > 920.0f || position.X < -200.0f || position.X > 600.0f)
                    {
                        this.owner.Destroy(false);
                    }
                    break;
            }
        }
    }
}
