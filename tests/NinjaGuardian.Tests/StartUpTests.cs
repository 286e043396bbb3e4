/*
 * Three xUnit tests step the game through a Driver, pressing buttons and waiting for rooms, then
 * check the asset names recorded in SpriteBatch.Drawn and the save state in Globals. The last test
 * writes a SaveGame as XML to Driver.SaveFile before start-up, then checks that Globals carry its
 * values.
 */
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework.Graphics;
using NinjaGuardian;
using Xunit;

namespace NinjaGuardian.Tests
{
    /// <summary>
    /// The start-up, from new NinjaGuardianGame() as Program makes it.
    /// </summary>
    public class StartUpTests
    {
        [Fact]
        public void ANewPlayerGoesFromTheIntroThroughTheControllerPromptToTheTutorialCardAndWithBToTheMainMenu()
        {
            Driver driver = new Driver();
            driver.Hold("");
            Assert.Contains("intro_screen", SpriteBatch.Drawn);

            driver.WaitFor(Room.GetController);
            Assert.Contains("bkg_load_screen", SpriteBatch.Drawn);
            Assert.Contains("txt_continue", SpriteBatch.Drawn);

            // Press returns the Driver, so each step chains a button press with a wait for the
            // next room.
            driver.Press("A").WaitFor(Room.TutIntro);
            Assert.True(Globals.NewSave);
            Assert.Contains("bkg_tut_intro", SpriteBatch.Drawn);
            Assert.Contains("txt_ATutBMenu", SpriteBatch.Drawn);

            driver.Press("B").WaitFor(Room.MainMenu);
            Assert.Contains("bkg_title", SpriteBatch.Drawn);
            Assert.Contains("btn_arcade", SpriteBatch.Drawn);
        }

        [Fact]
        public void ATutorialCardLeadsWithAToTheFirstTutorialCard()
        {
            Driver driver = new Driver().StartUp();
            driver.Press("A").WaitFor(Room.TutOneScreen);
            Assert.Contains("bkg_tut1", SpriteBatch.Drawn);
        }

        [Fact]
        public void TheFullVersionWithASaveFileLoadsItAndGoesToTheMainMenu()
        {
            SaveGame save = new SaveGame();
            save.Unlocks = Unlocks.Demons;
            save.EndlessPirates.First = "BOB,99";
            Driver driver = new Driver(false);
            // File.Create throws if the folder is missing, so the folder is made first.
            Directory.CreateDirectory(Driver.SaveFolder);
            using (FileStream file = File.Create(Driver.SaveFile))
            {
                // The file holds just the two changed fields, Unlocks and EndlessPirates.First,
                // which the asserts below read back from Globals.SaveGame.
                new XmlSerializer(typeof(SaveGame)).Serialize(file, save);
            }

            // With a save present, the game reaches MainMenu and NewSave stays false.
            driver.StartUp(Room.MainMenu);
            Assert.False(Globals.NewSave);
            Assert.Equal(Unlocks.Demons, Globals.SaveGame.Unlocks);
            Assert.Equal("BOB,99", Globals.SaveGame.EndlessPirates.First);
        }
    }
}
