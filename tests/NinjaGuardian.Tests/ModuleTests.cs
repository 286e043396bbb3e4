/*
 * Tests that start the game in a chosen room through Driver, feed controller input frame by frame
 * with Press, Hold and WaitFor, and then check the outcome. They check it through the static
 * StateService, ScoreKeeper and Globals and through the sprite and text names that
 * SpriteBatch.Drawn records. The tests read and write static members such as
 * ScoreKeeper.CurrentScore and Globals.DifficultyLevel, so each one sets what it relies on itself.
 * The helpers at the end find the boss health bar in UiRoot, gather one kind of update module from
 * the children of Root, and hit a boss by sending it the BossHit message.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using NinjaGuardian;
using Xunit;

namespace NinjaGuardian.Tests
{
    /// <summary>
    /// The draw, update and destroy modules written for the game, in the rooms that build them.
    /// </summary>
    public class ModuleTests
    {
        [Fact]
        public void ARoomChangeCoversTheScreenLoadsTheNextRoomHalfwayThenHidesItselfAndTheCardWaitsForAFreshPress()
        {
            // A held from the controller prompt on through the tutorial card
            Driver driver = new Driver().WaitFor(Room.GetController).Hold("A", 240);
            // A is still held when TutIntro is reached, and the room stays TutIntro, so the held
            // button does not advance the card.
            Assert.Equal(Room.TutIntro, StateService.CurrentRoom);

            driver.Press("B");
            Assert.Equal(GameState.RoomTransition, StateService.CurrentGameState);
            driver.Hold("", 40);
            // After 40 frames the room is already MainMenu while the state is still RoomTransition
            // and the load screen is drawn: the next room was loaded with the cover still showing.
            Assert.Equal(Room.MainMenu, StateService.CurrentRoom);
            Assert.Equal(GameState.RoomTransition, StateService.CurrentGameState);
            Assert.Contains("load_screen", SpriteBatch.Drawn);

            driver.WaitFor(Room.MainMenu, 30);
            Assert.DoesNotContain("load_screen", SpriteBatch.Drawn);
        }

        [Fact]
        public void AFailedTryHidesTheStartMessageOnTheJumpAndItsRetryLosesThePointsOfTheTry()
        {
            Driver driver = Driver.At(Room.TutOne).Hold("");
            ScoreKeeper.CurrentScore = 40;     // banked by the levels before
            // FinishLevel is called at 40 so that 40 is the score a retry returns to, as the last
            // assertion checks.
            ScoreKeeper.FinishLevel();
            Assert.Contains("txt_start_level", SpriteBatch.Drawn);

            // The start message still shows while running; the jump on A is what hides it, and
            // with it every txt_ name.
            driver.Hold("LeftThumbstickLeft", 30).Press("A");
            Assert.DoesNotContain(SpriteBatch.Drawn, name => name.StartsWith("txt_"));
            ScoreKeeper.PlatformHit();         // a point of this try
            // Holding left steers off the platforms until the ninja falls and the continue prompt
            // is drawn.
            driver.Hold("LeftThumbstickLeft", 120);
            Assert.Contains("txt_continue", SpriteBatch.Drawn);

            driver.Press("A").WaitFor(Room.TutOne);
            // The point from PlatformHit is gone after the retry, so only the score banked before
            // the try remains.
            Assert.Equal(40, ScoreKeeper.CurrentScore);
        }

        [Fact]
        public void AFireballHittingTheNinjaLeavesItsDeadFireball()
        {
            Driver driver = Driver.At(Room.TutOne);
            // The jump and the 10 frames put the ninja in the air before the fireball is placed on
            // his position.
            driver.Press("A").Hold("", 10);
            SceneItem fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall, Globals.Ninja.Position);

            driver.Hold("", 3);
            // Three frames after the hit, the fireball has lost its draw module and left Root, and
            // an item tagged deadProjectile plays the fireball's death sprite in its place.
            Assert.Null(fireball.DrawModule);
            Assert.DoesNotContain(fireball, SceneItem.Root.Children);
            Assert.Contains(SceneItem.Root.Children, item => "deadProjectile".Equals(item.Tag));
            Assert.Contains("projectile_fireball_die", SpriteBatch.Drawn);
        }

        [Fact]
        public void ABossHitTakesOneOffTheHealthBarAndTheBarOfTheKilledDemonHeadsIsNoLongerDrawn()
        {
            Driver driver = Driver.At(Room.ArcadeSix);
            HealthDraw bar = (HealthDraw)HealthBar().DrawModule;
            int health = bar.BossHealth;
            // Single also asserts that ArcadeSix holds exactly one BossUpdate.
            Hit(Modules<BossUpdate>().Single());
            Assert.Equal(health - 1, bar.BossHealth);

            StateService.TransitionRoom(Room.ArcadeSeven);
            driver.WaitFor(Room.ArcadeSeven);
            // The bar is looked up again because ArcadeSeven builds its own health bar item.
            SceneItem healthBar = HealthBar();
            bar = (HealthDraw)healthBar.DrawModule;
            Assert.Contains("ui_boss_health", SpriteBatch.Drawn);
            // The hits alternate between the modules at index 0 and 1 until the bar reaches zero;
            // Modules gathers a new list on every call.
            for (int i = 0; bar.BossHealth > 0; i++)
            {
                Hit(Modules<DemonBossHeadUpdate>()[i % 2]);
            }
            driver.Hold("", 2);
            // The bar item is still a child of UiRoot, yet its sprite is no longer drawn.
            Assert.Contains(healthBar, SceneItem.UiRoot.Children);
            Assert.DoesNotContain("ui_boss_health", SpriteBatch.Drawn);
        }

        [Fact]
        public void TheDemonEndingSetsTheTotalScoreThatTheDemonBoardRanks()
        {
            Driver driver = Driver.At(Room.EndingSix);
            Assert.Equal(1000, ScoreKeeper.TotalScore);
            driver.Press("A").WaitFor(Room.EndingSeven).Press("A").WaitFor(Room.Leaderboard);
            // Text is recorded with its quotes, so this matches the score 1000 written on the
            // board.
            Assert.Contains("\"1000\"", SpriteBatch.Drawn);
            Assert.Contains("ui_left_demon", SpriteBatch.Drawn);
        }

        [Fact]
        public void ThreeInitialsOnANewHighScoreAreSavedRaiseTheUnlocksAndThenALeavesTheBoard()
        {
            Globals.DifficultyLevel = DifficultyLevel.Ninja;
            // The difficulty is set before the room is built; the entry is expected in the
            // NinjaSamurai board.
            Driver driver = Driver.At(Room.EndingFour, false);
            ScoreKeeper.TotalScore = 500;
            driver.Press("A").WaitFor(Room.Leaderboard);

            // After 15 frames, DPadUp turns the first letter to B, and three A presses confirm
            // three letters, saved as name and score joined by a comma.
            driver.Hold("", 15).Hold("DPadUp", 2).Press("A").Press("A").Press("A");
            Assert.Equal("BAA,500", Globals.SaveGame.NinjaSamurai.First);
            Assert.Equal(Unlocks.Demons, Globals.SaveGame.Unlocks);
            Assert.Contains("BAA,500", File.ReadAllText(Driver.SaveFile));
            driver.Press("A").WaitFor(Room.MainMenu);
        }

        [Fact]
        public void TheDemonLordBodyStepsUpFromTheDifficultyItWasBuiltWith()
        {
            Driver.At(Room.EndlessFive);
            DemonLordBodyUpdate body = Globals.GetDemonLordUpdate();
            body.IncreaseDifficulty();         // as EndlessUpdate does past 4000, from Ninja to NinjaAssassin
            // The private stunHealth field is read by reflection and compared with the
            // NinjaAssassin entry of bossStunHealth.
            object stunHealth = typeof(DemonLordBodyUpdate).GetField("stunHealth", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(body);
            Assert.Equal(DifficultySettings.bossStunHealth[(int)DifficultyLevel.NinjaAssassin], stunHealth);
        }

        [Fact]
        public void TheEndlessPirateParrotsDeathDoesNotEndTheRun()
        {
            Driver driver = Driver.At(Room.EndlessSix);
            // The parrot is placed 300 above the ninja, then added to Root by the test itself.
            SceneItem parrot = ObjectFactory.CreateEnemy(Globals.Ninja.Position - new Vector2(0, 300), EnemyType.PirateParrot);
            SceneItem.Root.AddChild(parrot);
            EndlessBossUpdate boss = (EndlessBossUpdate)parrot.UpdateModules.First(m => m is EndlessBossUpdate);
            driver.Press("A");
            for (int i = 0; i < 3; i++)
            {
                Hit(boss);
                driver.Hold("", 16);
            }
            NinjaUpdate ninja = (NinjaUpdate)Globals.Ninja.UpdateModules.First(m => m is NinjaUpdate);
            Assert.NotEqual(NinjaState.Finish, ninja.State);
            // LevelLength stays at float.MaxValue, so the endless run has not been given an end.
            Assert.Equal(float.MaxValue, Globals.LevelLength);
        }

        [Fact]
        public void AnItemRotatesTheShortWayToItsAngleAcrossZeroToo()
        {
            Driver driver = new Driver().Hold("");
            SceneItem up = new SceneItem(Globals.Game, Vector2.Zero, 10, SceneItem.Root);
            // Rotating from 10 to 20 is a plain 10-degree turn.
            up.AttachModule(new RotateToUpdate(up, 20, 90));
            SceneItem across = new SceneItem(Globals.Game, Vector2.Zero, 350, SceneItem.Root);
            // From 350 to 10 the short way crosses zero, 20 degrees rather than 340; after 30
            // frames both items must sit exactly on their targets.
            across.AttachModule(new RotateToUpdate(across, 10, 90));
            driver.Hold("", 30);
            Assert.Equal(20, up.Rotation);
            Assert.Equal(10, across.Rotation);
        }

        private static SceneItem HealthBar()
        {
            // Last picks the newest item tagged healthBar.
            return SceneItem.UiRoot.Children.Last(item => "healthBar".Equals(item.Tag));
        }

        private static List<T> Modules<T>() where T : UpdateModule
        {
            // Only direct children of Root are searched, and every update module of each child is
            // tested for type T.
            return SceneItem.Root.Children.SelectMany(item => item.UpdateModules).OfType<T>().ToList();
        }

        /// <summary>Sends the boss a hit from the ninja, as NinjaUpdate does when its attack meets a boss.</summary>
        private static void Hit(UpdateModule boss)
        {
            // The ninja's own NinjaUpdate is passed along with the message.
            boss.ReceiveMessage(new Message(MessageInfo.BossHit, Globals.Ninja.UpdateModules.First(m => m is NinjaUpdate)));
        }
    }
}
