/*
 * Holds the persistent game data, an Unlocks value and sixteen leaderboards, and reads and writes
 * it as XML in ninjasave.sav inside the NinjaGuardian container of Globals.XBoxStorage. The boards
 * are five titled Evil Samurai Warlord, five titled Demon King and six Endless ones. Save and
 * SaveExists report a missing or disconnected device as -1 and Load as null, while Load returns a
 * default-filled instance when the file is absent. The two static callbacks finish an asynchronous
 * device selection, one also saving Globals.SaveGame. Every new instance, including the one
 * XmlSerializer builds before filling it, starts from SetupInitialValues.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace NinjaGuardian
{
    /// <summary>
    /// XmlSerializer writes each public field as an element named after it, so renaming a field
    /// makes older save files leave it at its constructor default.
    /// </summary>
    [Serializable]
    public class SaveGame
    {
        /// <summary>
        /// What unlocks are open at any one time. Contains both the unlocks when gaining score
        /// and the ninjanet unlocks
        /// </summary>
        public Unlocks Unlocks;

        /// <summary>
        /// The five Evil Samurai Warlord boards; their titles and ten default slots come from
        /// SetupInitialValues.
        /// </summary>
        public LeaderboardSave NinjaTraineeSamurai;
        public LeaderboardSave NinjaSamurai;
        public LeaderboardSave NinjaAssassinSamurai;
        public LeaderboardSave NinjaMasterSamurai;
        public LeaderboardSave ScreamingNinjaSamurai;

        /// <summary>
        /// The five Demon King boards, set up the same way.
        /// </summary>
        public LeaderboardSave NinjaTraineeDemon;
        public LeaderboardSave NinjaDemon;
        public LeaderboardSave NinjaAssassinDemon;
        public LeaderboardSave NinjaMasterDemon;
        public LeaderboardSave ScreamingNinjaDemon;

        /// <summary>
        /// The six Endless boards, again filled in by SetupInitialValues.
        /// </summary>
        public LeaderboardSave EndlessNinjaCave;
        public LeaderboardSave EndlessTreeEternity;
        public LeaderboardSave EndlessFloatingPalace;
        public LeaderboardSave EndlessGreatLeap;
        public LeaderboardSave EndlessNinjaExodus;
        public LeaderboardSave EndlessPirates;
        

        /// <summary>
        /// XmlSerializer calls this parameterless constructor, so a loaded save begins with the
        /// defaults and any element missing from the file keeps its default value.
        /// </summary>
        public SaveGame()
        {
            SetupInitialValues();
        }

        /// <summary>
        /// Saves the changed variables in the save file
        /// </summary>
        public int Save()
        {
            // Returns 1 after a successful write, 0 when opening or writing throws, and -1 when no
            // connected device is set.
            if (Globals.XBoxStorage != null && Globals.XBoxStorage.IsConnected)
            {
                try
                {
                    //start the save process
                    using StorageContainer container = Globals.XBoxStorage.OpenContainer("NinjaGuardian");
                    // FileMode.Create empties an existing file, so the whole object is rewritten
                    // on every save.
                    string filename = System.IO.Path.Combine(container.Path, "ninjasave.sav");
                    using FileStream file = File.Open(filename, FileMode.Create, FileAccess.ReadWrite);

                    //serialize the xml file
                    XmlSerializer ser = new XmlSerializer(typeof(SaveGame));
                    ser.Serialize(file, this);
                    // The using declarations dispose the stream and then the container as the
                    // method returns, after the data has been written.
                    return 1;
                }
                catch { return 0; }
            }
            // No connected device: nothing is written.
            return -1;
        }

        /// <summary>
        /// Checks if the save exists yet
        /// </summary>
        /// <returns>1 if save exists, 0 if not, -1 if there is no storage device</returns>
        public static int SaveExists()
        {
            //open the storage container
            if (Globals.XBoxStorage != null && Globals.XBoxStorage.IsConnected)
            {
                // Here the container is disposed explicitly on both branches instead of through a
                // using declaration.
                StorageContainer container = Globals.XBoxStorage.OpenContainer("NinjaGuardian");

                //find the save file
                string filename = System.IO.Path.Combine(container.Path, "ninjasave.sav");

                //check whether the file exists
                if (File.Exists(filename))
                {
                    container.Dispose();
                    return 1;
                }
                else
                {
                    container.Dispose();
                    return 0;
                }
            }
            // -1 when the device is null or disconnected; Load treats that as no save at all and
            // returns null.
            return -1;
        }

        /// <summary>
        /// Either deserializes xml or loads in standard settings.
        /// REMEMBER TO SAVE THE SETTINGS WHEREVER YOU EXIT THIS SCREEN, TO MAKE
        /// SURE THEY ARE TO THE CORRECT TYPES
        /// </summary>
        /// <returns>The game save with all leader boards</returns>
        public static SaveGame Load()
        {
            // SaveExists opens and disposes the container once; the read below opens it a second
            // time.
            int saveExist = SaveGame.SaveExists();

            //first check if the save exists
            if (saveExist == 1)
            {
                //if it does exist, deserialize it
                try
                {
                    using StorageContainer container = Globals.XBoxStorage.OpenContainer("NinjaGuardian");

                    //find the save file
                    string filename = System.IO.Path.Combine(container.Path, "ninjasave.sav");

                    using FileStream file = File.Open(filename, FileMode.Open, FileAccess.Read);
                    XmlSerializer ser = new XmlSerializer(typeof(SaveGame));
                    // Any exception while opening or parsing is caught and becomes null, the same
                    // result as a missing device, so callers cannot tell the two apart;
                    // LoadingScreenUpdate then starts a fresh save.
                    SaveGame save = (SaveGame)ser.Deserialize(file);
                    return save;
                }
                catch { return null; }
            }
            else if (saveExist == 0)
            {
                // Side effect read by LoadingScreenUpdate to send a first run to the tutorial
                // intro.
                Globals.NewSave = true;
                // The default instance is not written here; it reaches storage only when Save is
                // called.
                return new SaveGame();
            }
            else
            {
                //the storage device couldnt be found
                return null;
            }
        }

        /// <summary>
        /// Callback for an asynchronous device selector: stores the chosen device and, only if it
        /// is present and connected, writes Globals.SaveGame, which therefore must already be set.
        /// </summary>
        public static void AsyncSaveGame(IAsyncResult deviceSelectorResult)
        {
            Globals.XBoxStorage = Guide.EndShowStorageDeviceSelector(deviceSelectorResult);
            if (Globals.XBoxStorage != null && Globals.XBoxStorage.IsConnected)
            {
                Globals.SaveGame.Save();
            }
        }

        public static void AsyncSetStorageDevice(IAsyncResult deviceSelectorResult)
        {
            // Only records the selected device; nothing is read or written until Load or Save is
            // called.
            Globals.XBoxStorage = Guide.EndShowStorageDeviceSelector(deviceSelectorResult);
        }

        /// <summary>
        /// Public and reusable: calling it on a loaded save resets Unlocks to None and replaces all
        /// sixteen boards with fresh default ones, dropping their scores.
        /// </summary>
        public void SetupInitialValues()
        {
            Unlocks = Unlocks.None;

            // Each board gets its display title and ten slots that all hold the same "AAA,0" text.
            NinjaTraineeSamurai = new LeaderboardSave();
            NinjaTraineeSamurai.Title = "Evil Samurai Warlord: Ninja Trainee";
            NinjaTraineeSamurai.First = "AAA,0";
            NinjaTraineeSamurai.Second = "AAA,0";
            NinjaTraineeSamurai.Third = "AAA,0";
            NinjaTraineeSamurai.Fourth = "AAA,0";
            NinjaTraineeSamurai.Fifth = "AAA,0";
            NinjaTraineeSamurai.Sixth = "AAA,0";
            NinjaTraineeSamurai.Seventh = "AAA,0";
            NinjaTraineeSamurai.Eighth = "AAA,0";
            NinjaTraineeSamurai.Ninth = "AAA,0";
            NinjaTraineeSamurai.Tenth = "AAA,0";

            NinjaSamurai = new LeaderboardSave();
            NinjaSamurai.Title = "Evil Samurai Warlord: Ninja";
            NinjaSamurai.First = "AAA,0";
            NinjaSamurai.Second = "AAA,0";
            NinjaSamurai.Third = "AAA,0";
            NinjaSamurai.Fourth = "AAA,0";
            NinjaSamurai.Fifth = "AAA,0";
            NinjaSamurai.Sixth = "AAA,0";
            NinjaSamurai.Seventh = "AAA,0";
            NinjaSamurai.Eighth = "AAA,0";
            NinjaSamurai.Ninth = "AAA,0";
            NinjaSamurai.Tenth = "AAA,0";

            NinjaAssassinSamurai = new LeaderboardSave();
            NinjaAssassinSamurai.Title = "Evil Samurai Warlord: Ninja Assassin";
            NinjaAssassinSamurai.First = "AAA,0";
            NinjaAssassinSamurai.Second = "AAA,0";
            NinjaAssassinSamurai.Third = "AAA,0";
            NinjaAssassinSamurai.Fourth = "AAA,0";
            NinjaAssassinSamurai.Fifth = "AAA,0";
            NinjaAssassinSamurai.Sixth = "AAA,0";
            NinjaAssassinSamurai.Seventh = "AAA,0";
            NinjaAssassinSamurai.Eighth = "AAA,0";
            NinjaAssassinSamurai.Ninth = "AAA,0";
            NinjaAssassinSamurai.Tenth = "AAA,0";

            NinjaMasterSamurai = new LeaderboardSave();
            NinjaMasterSamurai.Title = "Evil Samurai Warlord: Ninja Master";
            NinjaMasterSamurai.First = "AAA,0";
            NinjaMasterSamurai.Second = "AAA,0";
            NinjaMasterSamurai.Third = "AAA,0";
            NinjaMasterSamurai.Fourth = "AAA,0";
            NinjaMasterSamurai.Fifth = "AAA,0";
            NinjaMasterSamurai.Sixth = "AAA,0";
            NinjaMasterSamurai.Seventh = "AAA,0";
            NinjaMasterSamurai.Eighth = "AAA,0";
            NinjaMasterSamurai.Ninth = "AAA,0";
            NinjaMasterSamurai.Tenth = "AAA,0";

            ScreamingNinjaSamurai = new LeaderboardSave();
            ScreamingNinjaSamurai.Title = "Evil Samurai Warlord: Screaming Ninja";
            ScreamingNinjaSamurai.First = "AAA,0";
            ScreamingNinjaSamurai.Second = "AAA,0";
            ScreamingNinjaSamurai.Third = "AAA,0";
            ScreamingNinjaSamurai.Fourth = "AAA,0";
            ScreamingNinjaSamurai.Fifth = "AAA,0";
            ScreamingNinjaSamurai.Sixth = "AAA,0";
            ScreamingNinjaSamurai.Seventh = "AAA,0";
            ScreamingNinjaSamurai.Eighth = "AAA,0";
            ScreamingNinjaSamurai.Ninth = "AAA,0";
            ScreamingNinjaSamurai.Tenth = "AAA,0";

            // The Demon King boards repeat the Samurai pattern with their own titles.
            NinjaTraineeDemon = new LeaderboardSave();
            NinjaTraineeDemon.Title = "Demon King: Ninja Trainee";
            NinjaTraineeDemon.First = "AAA,0";
            NinjaTraineeDemon.Second = "AAA,0";
            NinjaTraineeDemon.Third = "AAA,0";
            NinjaTraineeDemon.Fourth = "AAA,0";
            NinjaTraineeDemon.Fifth = "AAA,0";
            NinjaTraineeDemon.Sixth = "AAA,0";
            NinjaTraineeDemon.Seventh = "AAA,0";
            NinjaTraineeDemon.Eighth = "AAA,0";
            NinjaTraineeDemon.Ninth = "AAA,0";
            NinjaTraineeDemon.Tenth = "AAA,0";

            NinjaDemon = new LeaderboardSave();
            NinjaDemon.Title = "Demon King: Ninja";
            NinjaDemon.First = "AAA,0";
            NinjaDemon.Second = "AAA,0";
            NinjaDemon.Third = "AAA,0";
            NinjaDemon.Fourth = "AAA,0";
            NinjaDemon.Fifth = "AAA,0";
            NinjaDemon.Sixth = "AAA,0";
            NinjaDemon.Seventh = "AAA,0";
            NinjaDemon.Eighth = "AAA,0";
            NinjaDemon.Ninth = "AAA,0";
            NinjaDemon.Tenth = "AAA,0";

            NinjaAssassinDemon = new LeaderboardSave();
            NinjaAssassinDemon.Title = "Demon King: Ninja Assassin";
            NinjaAssassinDemon.First = "AAA,0";
            NinjaAssassinDemon.Second = "AAA,0";
            NinjaAssassinDemon.Third = "AAA,0";
            NinjaAssassinDemon.Fourth = "AAA,0";
            NinjaAssassinDemon.Fifth = "AAA,0";
            NinjaAssassinDemon.Sixth = "AAA,0";
            NinjaAssassinDemon.Seventh = "AAA,0";
            NinjaAssassinDemon.Eighth = "AAA,0";
            NinjaAssassinDemon.Ninth = "AAA,0";
            NinjaAssassinDemon.Tenth = "AAA,0";

            NinjaMasterDemon = new LeaderboardSave();
            NinjaMasterDemon.Title = "Demon King: Ninja Master";
            NinjaMasterDemon.First = "AAA,0";
            NinjaMasterDemon.Second = "AAA,0";
            NinjaMasterDemon.Third = "AAA,0";
            NinjaMasterDemon.Fourth = "AAA,0";
            NinjaMasterDemon.Fifth = "AAA,0";
            NinjaMasterDemon.Sixth = "AAA,0";
            NinjaMasterDemon.Seventh = "AAA,0";
            NinjaMasterDemon.Eighth = "AAA,0";
            NinjaMasterDemon.Ninth = "AAA,0";
            NinjaMasterDemon.Tenth = "AAA,0";

            ScreamingNinjaDemon = new LeaderboardSave();
            ScreamingNinjaDemon.Title = "Demon King: Screaming Ninja";
            ScreamingNinjaDemon.First = "AAA,0";
            ScreamingNinjaDemon.Second = "AAA,0";
            ScreamingNinjaDemon.Third = "AAA,0";
            ScreamingNinjaDemon.Fourth = "AAA,0";
            ScreamingNinjaDemon.Fifth = "AAA,0";
            ScreamingNinjaDemon.Sixth = "AAA,0";
            ScreamingNinjaDemon.Seventh = "AAA,0";
            ScreamingNinjaDemon.Eighth = "AAA,0";
            ScreamingNinjaDemon.Ninth = "AAA,0";
            ScreamingNinjaDemon.Tenth = "AAA,0";

            // The six Endless boards follow, each title ending in ": Endless", with the same
            // default slots.
            EndlessNinjaCave = new LeaderboardSave();
            EndlessNinjaCave.Title = "Ninja Cave: Endless";
            EndlessNinjaCave.First = "AAA,0";
            EndlessNinjaCave.Second = "AAA,0";
            EndlessNinjaCave.Third = "AAA,0";
            EndlessNinjaCave.Fourth = "AAA,0";
            EndlessNinjaCave.Fifth = "AAA,0";
            EndlessNinjaCave.Sixth = "AAA,0";
            EndlessNinjaCave.Seventh = "AAA,0";
            EndlessNinjaCave.Eighth = "AAA,0";
            EndlessNinjaCave.Ninth = "AAA,0";
            EndlessNinjaCave.Tenth = "AAA,0";

            EndlessTreeEternity = new LeaderboardSave();
            EndlessTreeEternity.Title = "Tree Of Eterninty: Endless";
            EndlessTreeEternity.First = "AAA,0";
            EndlessTreeEternity.Second = "AAA,0";
            EndlessTreeEternity.Third = "AAA,0";
            EndlessTreeEternity.Fourth = "AAA,0";
            EndlessTreeEternity.Fifth = "AAA,0";
            EndlessTreeEternity.Sixth = "AAA,0";
            EndlessTreeEternity.Seventh = "AAA,0";
            EndlessTreeEternity.Eighth = "AAA,0";
            EndlessTreeEternity.Ninth = "AAA,0";
            EndlessTreeEternity.Tenth = "AAA,0";

            EndlessFloatingPalace = new LeaderboardSave();
            EndlessFloatingPalace.Title = "Floating Palace: Endless";
            EndlessFloatingPalace.First = "AAA,0";
            EndlessFloatingPalace.Second = "AAA,0";
            EndlessFloatingPalace.Third = "AAA,0";
            EndlessFloatingPalace.Fourth = "AAA,0";
            EndlessFloatingPalace.Fifth = "AAA,0";
            EndlessFloatingPalace.Sixth = "AAA,0";
            EndlessFloatingPalace.Seventh = "AAA,0";
            EndlessFloatingPalace.Eighth = "AAA,0";
            EndlessFloatingPalace.Ninth = "AAA,0";
            EndlessFloatingPalace.Tenth = "AAA,0";

            EndlessGreatLeap = new LeaderboardSave();
            EndlessGreatLeap.Title = "The Great Leap: Endless";
            EndlessGreatLeap.First = "AAA,0";
            EndlessGreatLeap.Second = "AAA,0";
            EndlessGreatLeap.Third = "AAA,0";
            EndlessGreatLeap.Fourth = "AAA,0";
            EndlessGreatLeap.Fifth = "AAA,0";
            EndlessGreatLeap.Sixth = "AAA,0";
            EndlessGreatLeap.Seventh = "AAA,0";
            EndlessGreatLeap.Eighth = "AAA,0";
            EndlessGreatLeap.Ninth = "AAA,0";
            EndlessGreatLeap.Tenth = "AAA,0";

            EndlessNinjaExodus = new LeaderboardSave();
            EndlessNinjaExodus.Title = "Ninja Exodus: Endless";
            EndlessNinjaExodus.First = "AAA,0";
            EndlessNinjaExodus.Second = "AAA,0";
            EndlessNinjaExodus.Third = "AAA,0";
            EndlessNinjaExodus.Fourth = "AAA,0";
            EndlessNinjaExodus.Fifth = "AAA,0";
            EndlessNinjaExodus.Sixth = "AAA,0";
            EndlessNinjaExodus.Seventh = "AAA,0";
            EndlessNinjaExodus.Eighth = "AAA,0";
            EndlessNinjaExodus.Ninth = "AAA,0";
            EndlessNinjaExodus.Tenth = "AAA,0";

            // Last board; a new public LeaderboardSave field needs its own block here, or it stays
            // null in every new save.
            EndlessPirates = new LeaderboardSave();
            EndlessPirates.Title = "Pirates!: Endless";
            EndlessPirates.First = "AAA,0";
            EndlessPirates.Second = "AAA,0";
            EndlessPirates.Third = "AAA,0";
            EndlessPirates.Fourth = "AAA,0";
            EndlessPirates.Fifth = "AAA,0";
            EndlessPirates.Sixth = "AAA,0";
            EndlessPirates.Seventh = "AAA,0";
            EndlessPirates.Eighth = "AAA,0";
            EndlessPirates.Ninth = "AAA,0";
            EndlessPirates.Tenth = "AAA,0";
        }
    }
}
