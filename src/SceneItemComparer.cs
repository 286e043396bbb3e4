using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    /// <summary>
    /// Compares two scene items.
    /// </summary>
    public class SceneItemComparer : IComparer<SceneItem>
    {
        #region Methods
        /// <summary>
        /// Compares the unique ids of the two scene items.
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public int Compare(SceneItem x, SceneItem y)
        { 
                // The result is negative when x's id is lower, so items sort in ascending order of
                // UniqueId.
                return x.UniqueId - y.UniqueId;
        }
        #endregion
    }
}
