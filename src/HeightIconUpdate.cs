/*
 * Places an icon along an on-screen progress meter according to how far the ninja has travelled,
 * as a fraction of the level length. The level direction selects the axis and the end the icon
 * starts from, and two arcade rooms move the icon far out of view.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class HeightIconUpdate : UpdateModule
    {
        /// <summary>
        /// meterBottom equals meterTop plus meterHeight, so the vertical meter spans y 20 to 684.
        /// </summary>
        float meterHeight = 664;
        float meterTop = 20;
        float meterBottom = 684;
        float meterWidth = 10;
        float meterLeft = 10;
        float meterRight = 10;

        public HeightIconUpdate(SceneItem owner)
            : base(owner)
        {
        }

        public override void Update(GameTime gametime)
        {
            switch (Globals.LevelDirection)
            {
                case LevelDirection.Up:
                    // A ratio of -0.5 gives 684 - 332 = 352. Math.Max stops the icon at meterTop
                    // when the ratio passes -1: -1.2 would give -112.8, which becomes 20.
                    owner.PositionY = Math.Max(meterBottom + (meterHeight * (Globals.Ninja.PositionY / Globals.LevelLength)), meterTop);
                    break;
                case LevelDirection.Down:
                    // A ratio of 0.5 gives 20 + 332 = 352; this branch has no clamp.
                    owner.PositionY = meterTop + (meterHeight * (Globals.Ninja.PositionY / Globals.LevelLength));
                    break;
                case LevelDirection.Left:
                    // meterRight and meterLeft are both 10, so Left and Right use the same
                    // mapping, with x from 10 to 20 for ratios 0 to 1.
                    owner.PositionX = meterRight + (meterWidth * (Globals.Ninja.PositionX / Globals.LevelLength));
                    break;
                case LevelDirection.Right:
                    owner.PositionX = meterLeft + (meterWidth * (Globals.Ninja.PositionX / Globals.LevelLength));
                    break;
            }

            // Runs after the switch, so in these rooms it overrides any Y set above and moves the
            // icon far below the screen.
            if (StateService.CurrentRoom == Room.ArcadeThree || StateService.CurrentRoom == Room.ArcadeSix)
            {
                owner.PositionY = 100000;
            }
        }
    }
}
