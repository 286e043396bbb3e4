using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    /// <summary>
    /// Parameterized smooth curve, using the Catmull-Rom spline algorithm.
    /// </summary>
    public class Path
    {
        private List<Vector2> points;
        private List<float> lengths;
        private int length;

        /// <summary>
        /// Create a new path from a list of endpoint data.
        /// </summary>
        /// <param name="points">Vector2's (points, or "endpoints"). The curve always passes through these points.</param>
        public Path(List<Vector2> points)
        {
            // The count is cached here. Points added to the list directly, rather than through
            // AddPoint, are left out of Length and Lengths.
            this.points = points;
            length = points.Count;
            lengths = new List<float>();
            CalculateDistances();
        }

        /// <summary>
        /// Create a new path with no initial data.
        /// </summary>
        public Path()
        {
            points = new List<Vector2>();
            length = 0;
            lengths = new List<float>();
        }

        /// <summary>
        /// Add a point to the end of the path.
        /// </summary>
        /// <param name="point">Vector2 representing a position to add.</param>
        public void AddPoint(Vector2 point)
        {
            points.Add(point);
            ++length;
            // Every added point rebuilds the whole distance table.
            CalculateDistances();
        }

        /// <summary>
        /// Determine the lengths between setpoints
        /// </summary>
        void CalculateDistances()
        {
            lengths = new List<float>();

            Vector2 from, to;
            float current = 0;

            // Each point adds 10 entries, so Lengths holds 10 * Length values. Entries 10*i to
            // 10*i+9 cover the span from point i to the next point. An empty path gives an empty
            // table.
            for (int i = 0; i < length; ++i)
            {
                to = Points[i];
                // Indices wrap around, so the path is treated as a closed loop and the last span
                // curves back to point 0. With a single point, every index resolves to 0 and each
                // length is zero.
                for (int j = 1; j <= 10; ++j)
                {
                    //handle edge cases
                    if (i == 0)
                    {
                        // For the first point, the previous control point is the last point,
                        // because index i - 1 would be -1.
                        from = to;
                        to = Vector2.CatmullRom(Points[Length - 1], Points[0], Points[1 % Length],
                            Points[2 % Length], j / 10.0f);
                        
                    }
                    else
                    {
                        from = to;
                        to = Vector2.CatmullRom(Points[i - 1], Points[i], Points[(i + 1) % Length],
                                Points[(i + 2) % Length], j / 10.0f); 
                    }
                    // Each entry is the straight chord between samples 0.1 apart in t, which
                    // approximates the arc length. The first chord starts at Points[i] itself,
                    // because the spline at t = 0 equals that point.
                    current = (to - from).Length();
                    lengths.Add(current);
                }
            }
        }

        /// <summary>
        /// List of points that make up the path.
        /// </summary>
        public List<Vector2> Points
        {
            get { return points; }
        }

        /// <summary>
        /// The number of points in the path.
        /// </summary>
        public int Length
        {
            get { return length; }
        }

        /// <summary>
        /// The lengths between points, based on index.
        /// </summary>
        public List<float> Lengths
        {
            get { return lengths; }
        }
    }
}
