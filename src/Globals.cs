using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace NinjaGuardian
{
    /// <summary>
    /// A static class of global variables to be access by all the classes of the project
    /// </summary>
    public static class Globals
    {
        public const int SCREEN_WIDTH = 1280;
        public const int SCREEN_HEIGHT = 720;
        /// <summary>
        /// The vertical level band is centred on the 1280 screen: 440 to the left, 400 wide, 440 to
        /// the right.
        /// </summary>
        public const int VERTICAL_LEVEL_LEFT_SIDE = 440;
        public const int VERTICAL_LEVEL_RIGHT_SIDE = 840;
        public const int HORIZONTAL_LEVEL_TOP_SIDE = 75;
        public const int HORIZONTAL_LEVEL_BOTTOM_SIDE = 645;
        /// <summary>
        /// Equals bottom minus top: 645 - 75 = 570.
        /// </summary>
        public const int HORZONTAL_LEVEL_HEIGHT = 570;
        /// <summary>
        /// Equals right minus left: 840 - 440 = 400.
        /// </summary>
        public const int VERTICAL_LEVEL_WIDTH = 400;
        public const int OUT_OF_BOUNDS_BUFFER = 200;

        public static ContentService Content;
        public static IAudioService Audio;
        public static IInputHandler Input;
        public static SpriteBatch SpriteBatch;

        //game object
        public static NinjaGuardianGame Game;

        //access to ninja data
        public static SceneItem Ninja;

        //access to demonlord data
        public static SceneItem DemonLord;

        /// <summary>
        /// One shared instance, so callers do not create Random objects that may share a
        /// clock-based seed and repeat sequences.
        /// </summary>
        public static readonly Random Random = new Random();

        //flags
        public static bool PlayMusic = true;
        public static bool ShieldOn = false;
        public static bool NinjaAttack = false;
        public static bool NinjaAbilitiesEnabled = true;
        public static bool VibrateController = true;
        public static bool NewSave = false;
        public static bool KeepRenderTarget = false;

        //player info
        public static string LeaderboardInitials = "";
        public static SideBar SideBarType = SideBar.Default;

        //endless and timed modes
        public static float LevelLength;
        public static LevelDirection LevelDirection;
        public static DifficultyLevel DifficultyLevel;

        public static SceneItem MessageText;

        //message (copyright or highscore)
        public static DisplayText CurrentMessage = DisplayText.None;

        //buying shield/jump
        public static int NumberOfShields;
        public static int NumberOfDoubleJumps;

        //high scores
        public static SaveGame SaveGame;

        //if there are any problems with the xbox storage device
        public static StorageDevice XBoxStorage;

        //if replaying a level when new high score achieved
        public static bool RestartLevelScore = false;

        /// <summary>
        /// Returns the first NinjaUpdate on Ninja, or null when Ninja is unset or has no such
        /// module.
        /// </summary>
        public static NinjaUpdate GetNinjaUpdate()
        {
            if (Ninja != null)
            {
                foreach (UpdateModule module in Ninja.UpdateModules)
                {
                    if (module is NinjaUpdate)
                    {
                        return (NinjaUpdate)module;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first DemonLordBodyUpdate on DemonLord, or null when DemonLord is unset or
        /// has none.
        /// </summary>
        public static DemonLordBodyUpdate GetDemonLordUpdate()
        {
            if (DemonLord != null)
            {
                foreach (UpdateModule module in DemonLord.UpdateModules)
                {
                    if (module is DemonLordBodyUpdate)
                    {
                        return (DemonLordBodyUpdate)module;
                    }
                }
            }
            return null;
        }
    }
}
