/*
 * Moves its owner along a closed Catmull-Rom curve through the path's points, offset by
 * pathPosition. currentWaypoint picks the segment and position (0 to 1) the place within it. Each
 * frame position advances in proportion to speed divided by a stored length for the current tenth
 * of the segment, which keeps the speed along the curve roughly even.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class PathMovement : UpdateModule
    {
        private Path path;
        private Vector2 pathPosition;
        private int currentWaypoint;
        private float position;
        private float speed;
        private List<float> speeds = new List<float>();

        public PathMovement(SceneItem owner, Path path, Vector2 pathPosition, float speed)
            : base(owner)
        {
            this.path = path;
            this.pathPosition = pathPosition;
            this.currentWaypoint = 0;
            this.position = 0.0f;
            this.speed = speed;
        }

        public override void Update(Microsoft.Xna.Framework.GameTime gameTime)
        {
            Vector2 relativePosition;

            // Each segment has 10 entries in Lengths, so index = segment * 10 + the tenth that
            // position is in, e.g. segment 2 at position 0.37 reads entry 23.
            int index = this.currentWaypoint * 10 + (int)(10 * this.position);
            // Taking Lengths[index] as the length of that tenth, speed / length * dt is the share
            // of the tenth covered this frame, and dividing by 10 turns it into segment parameter,
            // e.g. speed 100, length 50, dt 0.1 gives +0.02.
            this.position += this.speed / this.path.Lengths[index] * (float)gameTime.ElapsedGameTime.TotalSeconds / 10.0f;

            // The overshoot carries into the next segment, e.g. 1.03 continues at 0.03. At most
            // one segment is advanced per frame, and the last segment wraps back to segment 0 so
            // the curve loops.
            if (this.position > 1.0f)
            {
                this.position--;
                this.currentWaypoint++;
                if (this.currentWaypoint == this.path.Length)
                {
                    this.currentWaypoint = 0;
                }
            }

            // Catmull-Rom draws the curve between its second and third points, so the segment runs
            // from Points[currentWaypoint] to the next point. For segment 0 the previous point
            // wraps to the last point of the path.
            if (this.currentWaypoint == 0)
            {
                relativePosition = Vector2.CatmullRom(this.path.Points[this.path.Length - 1],
                    this.path.Points[this.currentWaypoint], this.path.Points[(this.currentWaypoint + 1) % this.path.Length],
                    this.path.Points[(this.currentWaypoint + 2) % this.path.Length], this.position);
            }
            else
            {
                relativePosition = Vector2.CatmullRom(this.path.Points[this.currentWaypoint - 1],
                    this.path.Points[this.currentWaypoint], this.path.Points[(this.currentWaypoint + 1) % this.path.Length],
                    this.path.Points[(this.currentWaypoint + 2) % this.path.Length], this.position);
            }

            // The curve is worked out relative to the path, so pathPosition shifts the whole loop
            // to where it sits in the world.
            this.owner.Position = relativePosition + this.pathPosition;
        }
    }
}
