/*
 * Plays the menus with Driver from a fresh game and checks where each press lands by the textures
 * and quoted texts in SpriteBatch.Drawn. MainMenu reaches the main menu, and Step waits out the
 * wheel's turn, so each assertion sees a settled menu. In the trial, the wheel passes over locked
 * entries, while the full-version tests and a seeded save open them. In the trial, the main wheel
 * runs arcade, endless, tutorial, options, the locked high scores, credits, purchase and exit,
 * wrapping at both ends.
 */
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using NinjaGuardian;
using Xunit;

namespace NinjaGuardian.Tests
{
    /// <summary>
    /// The menus, played with the controller from the main menu.
    /// </summary>
    public class MenuTests
    {
        /// <summary>A new game played to the main menu (the tutorial card's B).</summary>
        private static Driver MainMenu(bool trial = true)
        {
            // StartUp stops at the tutorial intro of a new save; B there skips to the main menu.
            return new Driver(trial).StartUp().Press("B").WaitFor(Room.MainMenu);
        }

        /// <summary>Presses the buttons, then waits for the wheel to stop (each locked button passed over takes a turn of ~20 frames).</summary>
        private static Driver Step(Driver driver, string buttons)
        {
            // A press lasts two frames, so each Step takes 112 frames in all.
            return driver.Press(buttons).Hold("", 110);
        }

        [Fact]
        public void TheWheelMovesWithTheDPadAndTheStickShowsEachMessageAndPassesOverLockedHighScores()
        {
            // The wheel starts on arcade; DPadUp wraps to exit and the stick turns it back, so
            // both inputs move the wheel.
            Driver driver = MainMenu();
            Assert.Contains("txt_arcade", SpriteBatch.Drawn);
            Step(driver, "DPadUp");
            Assert.Contains("txt_exit", SpriteBatch.Drawn);
            Step(driver, "LeftThumbstickDown");
            Assert.Contains("txt_arcade", SpriteBatch.Drawn);
            Step(driver, "DPadDown");
            Assert.Contains("txt_endless", SpriteBatch.Drawn);
            Step(Step(driver, "DPadDown"), "DPadDown");
            Assert.Contains("txt_options", SpriteBatch.Drawn);
            // From options, the stick passes over the locked high scores straight to credits, and
            // back again.
            Step(driver, "LeftThumbstickDown");
            Assert.Contains("txt_credits", SpriteBatch.Drawn);
            Step(driver, "LeftThumbstickUp");
            Assert.Contains("txt_options", SpriteBatch.Drawn);
        }

        [Fact]
        public void ArcadeGoesThroughCampaignAndDifficultyPastTheTrialLocksToTheStoryTheCardAndTheFirstLevel()
        {
            Driver driver = MainMenu();
            // A opens the campaign list, and B leaves the main menu on arcade; DPadDown stays on
            // the samurai warlord, the only campaign the trial allows.
            Step(driver, "A");
            Assert.Contains("txt_samurai_warlord", SpriteBatch.Drawn);
            Step(driver, "B");
            Assert.Contains("txt_arcade", SpriteBatch.Drawn);
            Step(Step(driver, "A"), "DPadDown");
            Assert.Contains("txt_samurai_warlord", SpriteBatch.Drawn);

            // A opens the difficulties at ninja. In the trial, DPadDown goes to ninja assassin,
            // then passes over the locked ones to ninja trainee; the full-version test reaches
            // ninja master two steps down. DPadUp goes back.
            Step(driver, "A");
            Assert.Contains("txt_ninja", SpriteBatch.Drawn);
            Step(driver, "B");
            Assert.Contains("txt_samurai_warlord", SpriteBatch.Drawn);
            Step(Step(driver, "A"), "DPadDown");
            Assert.Contains("txt_ninja_assassin", SpriteBatch.Drawn);
            Step(driver, "DPadDown");
            Assert.Contains("txt_ninja_trainee", SpriteBatch.Drawn);
            Step(driver, "DPadUp");
            Assert.Contains("txt_ninja_assassin", SpriteBatch.Drawn);

            // Choosing sets Globals.DifficultyLevel before the story. Each A with a 60-frame pause
            // turns a story page, the last A shows the first level's card, and the next A starts
            // the level.
            driver.Press("A").WaitFor(Room.ArcadeIntroScreenOne);
            Assert.Equal(DifficultyLevel.NinjaAssassin, Globals.DifficultyLevel);
            Assert.Contains("bkg_story", SpriteBatch.Drawn);
            driver.Press("A").Hold("", 60);
            Assert.Contains("bkg_story2", SpriteBatch.Drawn);
            driver.Press("A").Hold("", 60);
            Assert.Contains("bkg_story3", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.ArcadeOneScreen);
            Assert.Contains("ui_level_select_1", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.ArcadeOne);
        }

        [Fact]
        public void EndlessPassesOverTheTrialLockedLevelsAndStartsTheChosenOne()
        {
            // Endless is one step down, and its list starts on the ninja cave; DPadDown reaches
            // the tree of eternity, then wraps back to the cave, passing over the trial-locked
            // levels.
            Driver driver = Step(MainMenu(), "DPadDown");
            Step(driver, "A");
            Assert.Contains("txt_ninja_cave", SpriteBatch.Drawn);
            Step(driver, "DPadDown");
            Assert.Contains("txt_tree_of_eternity", SpriteBatch.Drawn);
            Step(driver, "DPadDown");
            Assert.Contains("txt_ninja_cave", SpriteBatch.Drawn);
            Step(driver, "DPadUp");
            Assert.Contains("txt_tree_of_eternity", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.EndlessTwo);
            Assert.Contains("scenery_tree", SpriteBatch.Drawn);
        }

        [Fact]
        public void TheFullVersionLocksTheDemonLordAscensionAndPiratesUntilTheSaveUnlocksThem()
        {
            // In the full version, DPadUp from the first endless level wraps to the great leap,
            // past the still locked ascension and pirates. The campaign list still holds only the
            // samurai warlord.
            Driver driver = Step(Step(MainMenu(false), "DPadDown"), "A");
            Step(driver, "DPadUp");
            Assert.Contains("txt_great_leap", SpriteBatch.Drawn);
            Step(Step(driver, "B"), "A");
            Step(driver, "DPadDown");
            Assert.Contains("txt_samurai_warlord", SpriteBatch.Drawn);

            // Setting Unlocks on the loaded save opens the demon lord campaign and the ascension
            // level without a reload.
            Globals.SaveGame.Unlocks = Unlocks.Demons;
            // B returns to the main menu on arcade, so DPadDown and A reopen the endless list.
            Step(Step(Step(driver, "B"), "DPadDown"), "A");
            Step(driver, "DPadUp");
            Assert.Contains("txt_ascension", SpriteBatch.Drawn);
            Step(Step(Step(driver, "B"), "A"), "DPadDown");
            Assert.Contains("txt_demon_lord", SpriteBatch.Drawn);
            // With no trial lock, two steps down from ninja reach ninja master; the demon lord
            // campaign has its own intro room and story.
            Step(Step(Step(driver, "A"), "DPadDown"), "DPadDown");
            Assert.Contains("txt_ninja_master", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.ArcadeIntroScreenTwo);
            Assert.Equal(DifficultyLevel.NinjaMaster, Globals.DifficultyLevel);
            Assert.Contains("bkg_story_demonlord_1", SpriteBatch.Drawn);
        }

        [Fact]
        public void TutorialStartsTheFirstTutorialCardAsANinjaTrainee()
        {
            Driver driver = MainMenu();
            // Set first, so that the switch to ninja trainee is a change the test can see; the
            // tutorial is two steps down from arcade.
            Globals.DifficultyLevel = DifficultyLevel.Ninja;
            Step(Step(driver, "DPadDown"), "DPadDown");
            driver.Press("A").WaitFor(Room.TutOneScreen);
            Assert.Equal(DifficultyLevel.NinjaTrainee, Globals.DifficultyLevel);
            Assert.Contains("bkg_tut1", SpriteBatch.Drawn);
        }

        [Fact]
        public void OptionsSetTheVolumesStepByStepWithinZeroToTenToggleVibrationAndShowTheControls()
        {
            // Options is three steps down from arcade; its first entry is music, and A opens its
            // slider.
            Driver driver = Step(Step(Step(MainMenu(), "DPadDown"), "DPadDown"), "DPadDown");
            Step(driver, "A");
            Assert.Contains("txt_music", SpriteBatch.Drawn);
            Step(driver, "A");
            Assert.Contains("vol_slider", SpriteBatch.Drawn);
            // Holding right raises the music volume gradually; 150 more frames pin it at the top,
            // 10, and B closes the slider.
            driver.Hold("DPadRight", 10);
            Assert.Equal(6, Globals.Audio.GetMusicVolume());
            driver.Hold("DPadRight", 150);
            Assert.Equal(10, Globals.Audio.GetMusicVolume());
            Step(driver, "B");
            Assert.Contains("txt_music", SpriteBatch.Drawn);
            Assert.DoesNotContain("vol_slider", SpriteBatch.Drawn);

            // Sound effects are the next entry; holding the stick left pins them at 0 and leaves
            // music alone. A also closes a slider.
            Step(Step(driver, "DPadDown"), "A");
            driver.Hold("LeftThumbstickLeft", 200);
            Assert.Equal(0, Globals.Audio.GetSoundFxVolume());
            Assert.Equal(10, Globals.Audio.GetMusicVolume());
            Step(driver, "A");

            // Vibration is two entries lower; each A flips Globals.VibrateController and its
            // label.
            Step(Step(driver, "DPadDown"), "DPadDown");
            Assert.Contains("txt_vibrate", SpriteBatch.Drawn);
            Step(driver, "A");
            Assert.False(Globals.VibrateController);
            Assert.Contains("txt_vibrate_off", SpriteBatch.Drawn);
            Step(driver, "A");
            Assert.True(Globals.VibrateController);
            Assert.Contains("txt_vibrate", SpriteBatch.Drawn);

            // The next entry shows the controls in their own room: A pages to the second image,
            // and then A goes back to the main menu.
            Step(driver, "DPadDown");
            driver.Press("A").WaitFor(Room.ShowControls);
            Assert.Contains("ui_controls", SpriteBatch.Drawn);
            driver.Press("A").Hold("", 60);
            Assert.Contains("ui_controls2", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.MainMenu);
        }

        [Fact]
        public void HighScoresInTheFullVersionPageThroughTheSixteenSavedBoardsWrappingAndAReturns()
        {
            // The save is written with XmlSerializer after the Driver is made, because its
            // constructor deletes the save folder; with a save present, StartUp reaches the main
            // menu directly.
            SaveGame save = new SaveGame();
            save.NinjaTraineeSamurai.First = "BOB,99";
            save.EndlessPirates.Tenth = "ZED,7";
            Driver driver = new Driver(false);
            Directory.CreateDirectory(Driver.SaveFolder);
            using (FileStream file = File.Create(Driver.SaveFile))
            {
                new XmlSerializer(typeof(SaveGame)).Serialize(file, save);
            }
            driver.StartUp(Room.MainMenu);

            // In the full version, high scores is the fourth step down, right after options.
            Step(Step(Step(driver, "DPadDown"), "DPadDown"), "DPadDown");
            Step(driver, "DPadDown");
            Assert.Contains("txt_high_scores", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.AllLeaderboards);
            // The first board shows "1 / 16", its title, and the seeded entry split at the comma
            // into initials and score.
            Assert.Contains("\"1 / 16\"", SpriteBatch.Drawn);
            Assert.Contains("\"Evil Samurai Warlord\"", SpriteBatch.Drawn);
            Assert.Contains("\"BOB\"", SpriteBatch.Drawn);
            Assert.Contains("\"99\"", SpriteBatch.Drawn);

            // The triggers wrap between the first and the last board, and the pad steps one board
            // at a time.
            driver.Press("LeftTrigger");
            Assert.Contains("\"16 / 16\"", SpriteBatch.Drawn);
            Assert.Contains("\"ZED\"", SpriteBatch.Drawn);
            driver.Press("RightTrigger");
            Assert.Contains("\"1 / 16\"", SpriteBatch.Drawn);
            driver.Press("DPadRight");
            Assert.Contains("\"2 / 16\"", SpriteBatch.Drawn);
            driver.Press("DPadLeft");
            Assert.Contains("\"1 / 16\"", SpriteBatch.Drawn);
            // A 20-frame pause, then 20 frames of the stick held left, move two boards, from 1 to
            // 16 to 15, so a held stick repeats.
            driver.Hold("", 20).Hold("LeftThumbstickLeft", 20);
            Assert.Contains("\"15 / 16\"", SpriteBatch.Drawn);

            driver.Press("A").WaitFor(Room.MainMenu);
        }

        [Fact]
        public void CreditsShowAndAReturnsToTheMainMenu()
        {
            // In the trial, the three steps up from arcade are exit, purchase and credits.
            Driver driver = Step(Step(Step(MainMenu(), "DPadUp"), "DPadUp"), "DPadUp");
            driver.Press("A").WaitFor(Room.Credits);
            Assert.Contains("bkg_credits_default", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.MainMenu);
        }

        [Fact]
        public void PurchaseInTheTrialBuysNothingItsExitGoesThroughThePurchaseScreenAndTheFullVersionExitsAtOnce()
        {
            Driver driver = Step(Step(MainMenu(), "DPadUp"), "DPadUp");
            Assert.Contains("txt_purchase_menu", SpriteBatch.Drawn);
            // A on purchase changes nothing: the game stays in trial mode and in the main menu,
            // and the purchase button is still drawn.
            Step(driver, "A");
            Assert.True(Guide.IsTrialMode);
            Assert.Equal(Room.MainMenu, StateService.CurrentRoom);
            Assert.Equal(GameState.InRoom, StateService.CurrentGameState);
            Assert.Contains("btn_purchase", SpriteBatch.Drawn);

            // Exit is one step down from purchase. In the trial it leads to the purchase screen,
            // where X does nothing and A exits the game, clearing the scene root.
            Step(driver, "DPadDown");
            driver.Press("A").WaitFor(Room.PurchaseScreen);
            Assert.Contains("bkg_purchase", SpriteBatch.Drawn);
            Assert.Contains("txt_purchase", SpriteBatch.Drawn);
            driver.Press("X").Hold("", 10);
            Assert.Equal(Room.PurchaseScreen, StateService.CurrentRoom);
            driver.Press("A").Hold("", 60);
            Assert.Equal(Room.ExitGame, StateService.CurrentRoom);
            Assert.Null(SceneItem.Root);

            // In a new full-version game, exit is one step up from arcade, and A exits at once.
            driver = Step(MainMenu(false), "DPadUp");
            Assert.Contains("txt_exit", SpriteBatch.Drawn);
            driver.Press("A").Hold("", 60);
            Assert.Equal(Room.ExitGame, StateService.CurrentRoom);
            Assert.Null(SceneItem.Root);
        }
    }
}
