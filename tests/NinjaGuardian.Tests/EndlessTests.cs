/*
 * Drives each endless level from a fresh game through Driver. It lifts the ninja by hand with Move
 * and Climb rather than playing the jumps, then checks what SpriteBatch.Drawn recorded and the
 * static state in Globals, ScoreKeeper and StateService. Height here is minus the ninja's
 * PositionY, so climbing makes Y more negative. State, Move, Climb and Until read and change the
 * live game between ticks, so each one works only after Driver has entered a room that has a ninja
 * in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework.Graphics;
using NinjaGuardian;
using Xunit;

namespace NinjaGuardian.Tests
{
    /// <summary>
    /// The endless levels, played from the level's room (or the main menu for the locks): climbing, the fade, the leaderboard and back, the pirates.
    /// </summary>
    public class EndlessTests
    {
        /// <summary>
        /// Reads the state from the ninja's first NinjaUpdate module; First throws if the ninja has
        /// none, so this needs a room with a ninja.
        /// </summary>
        private static NinjaState State
        {
            get { return ((NinjaUpdate)Globals.Ninja.UpdateModules.First(m => m is NinjaUpdate)).State; }
        }

        /// <summary>Moves the ninja up (or down) and the room with it, as NinjaUpdate moves the level.</summary>
        private static void Move(float dy)
        {
            // A negative dy lifts the ninja, and the root moves by the opposite amount so the view
            // follows: Move(-50) makes the ninja's Y 50 lower and the root's Y 50 higher.
            Globals.Ninja.PositionY += dy;
            SceneItem.Root.PositionY -= dy;
        }

        /// <summary>Raises the ninja 50 pixels a frame (setting its position, as EndlessFade does) until it is that high, noting every texture drawn on the way.</summary>
        private static void Climb(Driver driver, float height, ISet<string> seen = null)
        {
            // The height is checked again after each frame runs, so whatever the game did to the
            // ninja in that frame counts too; from Y 0, a target of 4100 takes 82 steps of 50.
            while (-Globals.Ninja.PositionY < height)
            {
                Move(-50);
                driver.Hold("");
                if (seen != null)
                {
                    // Drawn is read after every frame and merged, so a texture drawn in any frame
                    // of the climb counts.
                    seen.UnionWith(SpriteBatch.Drawn);
                }
            }
        }

        /// <summary>Lets frames pass until the condition holds, failing after ten seconds.</summary>
        private static void Until(Driver driver, Func<bool> condition)
        {
            // The condition is tested before each frame, so no frame passes if it already holds;
            // the check made after 600 held frames fails the test.
            for (int i = 0; !condition(); i++)
            {
                Assert.True(i < 600, "still waiting");
                driver.Hold("");
            }
        }

        [Fact]
        public void EachLevelSpawnsItsPlatformsAndEnemiesCountsTheHeightAndStepsUpAt4000_8000And12000()
        {
            // The four arrays line up by index: rooms[i] must draw platforms[i] and enemies[i],
            // and a non-null projectiles[i] must appear as well.
            Room[] rooms = { Room.EndlessOne, Room.EndlessTwo, Room.EndlessThree, Room.EndlessFour, Room.EndlessFive, Room.EndlessSix };
            string[] platforms = { "platform_log", "platform_tree", "platform_archer", "platform_cloud", "platform_rock", "platform_cannonball" };
            string[] enemies = { "enemy_bat", "enemy_wasp", "enemy_bat", "enemy_smog", "enemy_demon", "enemy_parrot" };
            string[] projectiles = { null, null, "projectile_fireball", "projectile_lightning", null, "projectile_bottle" };
            Driver driver = Driver.At(Room.EndlessOne, false);
            for (int i = 0; i < rooms.Length; i++)
            {
                StateService.TransitionRoom(rooms[i]);
                // A starts the run; each room must begin at the Ninja difficulty, although the
                // room before it ended at ScreamingNinja.
                driver.WaitFor(rooms[i]).Press("A");
                Assert.Equal(DifficultyLevel.Ninja, Globals.DifficultyLevel);
                HashSet<string> seen = new HashSet<string>();
                foreach (DifficultyLevel level in new[] { DifficultyLevel.NinjaAssassin, DifficultyLevel.NinjaMaster, DifficultyLevel.ScreamingNinja })
                {
                    // The target is 100 pixels past 4000 times one less than the level's enum
                    // value, so each check comes just after a step-up; Climb adds only what is
                    // missing, so the three targets are climbed in turn within one run.
                    Climb(driver, 4000 * ((int)level - 1) + 100, seen);
                    Assert.Equal(level, Globals.DifficultyLevel);
                    if (rooms[i] == Room.EndlessFive)
                    {
                        // Reads the private field by reflection; Assert.Equal compares it boxed,
                        // so it matches only while the field is an int holding the level's enum
                        // value.
                        FieldInfo difficulty = typeof(DemonLordBodyUpdate).GetField("currentDifficulty", BindingFlags.NonPublic | BindingFlags.Instance);
                        Assert.Equal((int)level, difficulty.GetValue(Globals.GetDemonLordUpdate()));
                    }
                    if (rooms[i] == Room.EndlessSix)
                    {
                        // Some spawner on the root must give its first platform the enemy chance
                        // at row 6 and the level's value as the column of the table.
                        Assert.Contains(SceneItem.Root.UpdateModules.OfType<UpPlatformSpawner>(), spawner => spawner.Platforms[0].EnemyChance == DifficultySettings.EnemySpawnChance[6, (int)level]);
                    }
                }
                Assert.Contains(platforms[i], seen);
                Assert.Contains(enemies[i], seen);
                // The height is drawn as the text of HighestHeight / 16 in integer division,
                // quoted: a best of 12100 would be drawn as "756".
                Assert.True(ScoreKeeper.HighestHeight > 11000);
                Assert.Contains("\"" + ScoreKeeper.HighestHeight / 16 + "\"", SpriteBatch.Drawn);
                if (projectiles[i] != null)
                {
                    // Projectiles are looked for in fresh frames only: 90 frames at the top of the
                    // climb, with the ninja no longer lifted.
                    seen.Clear();
                    for (int frame = 0; frame < 90; frame++)
                    {
                        driver.Hold("");
                        seen.UnionWith(SpriteBatch.Drawn);
                    }
                    Assert.Contains(projectiles[i], seen);
                }
            }
        }

        [Fact]
        public void FallingFarBelowTheBestHeightFadesToBlackPutsTheNinjaBackAndTheGroundEndsTheRun()
        {
            Driver driver = Driver.At(Room.EndlessOne);
            driver.Press("A");
            Climb(driver, 10000);
            // Waits for the enemy_collision texture, which is the first sign of the fade here.
            Until(driver, () => SpriteBatch.Drawn.Contains("enemy_collision"));
            // HighestHeight + PositionY is the best height minus the current one; with a best of
            // 10000 this holds once Y is above -6500, more than 3500 below the best.
            Assert.True(ScoreKeeper.HighestHeight + Globals.Ninja.PositionY > 3500);

            // 121 frames later the ninja has been put back between 400 and 500 pixels up with its
            // abilities off; the run then ends in the Dead state without leaving the room.
            driver.Hold("", 121);
            Assert.InRange(Globals.Ninja.PositionY, -500f, -400f);
            Assert.False(Globals.NinjaAbilitiesEnabled);
            Until(driver, () => State == NinjaState.Dead);
            Assert.Contains("enemy_collision", SpriteBatch.Drawn);
            Assert.Contains("txt_continue", SpriteBatch.Drawn);
            Assert.Equal(Room.EndlessOne, StateService.CurrentRoom);
        }

        [Fact]
        public void AfterARunALeadsToTheLevelsBoardRankedByHeightWhereANewBestIsSavedWithInitialsThenABringsBackTheLevel()
        {
            Driver driver = Driver.At(Room.EndlessTwo);
            // Seeds the level's board with "initials,height" strings, so a run scoring between 10
            // and 1000 lands second.
            Globals.SaveGame.EndlessTreeEternity.First = "BOB,1000";
            Globals.SaveGame.EndlessTreeEternity.Second = "SUE,10";
            driver.Press("A");
            Climb(driver, 3000);
            Until(driver, () => State == NinjaState.Dead);
            // The board uses the drawn unit, HighestHeight / 16: a best of 3000 pixels gives 187.
            int height = ScoreKeeper.HighestHeight / 16;

            driver.Press("A").WaitFor(Room.Leaderboard);
            Assert.Contains("\"Tree Of Eterninty\"", SpriteBatch.Drawn);
            // Three presses of A accept the three letters as they start, giving the initials AAA,
            // and the save file is written; the new entry goes second and SUE moves down to third.
            driver.Press("A").Press("A").Press("A");
            string save = File.ReadAllText(Driver.SaveFile);
            Assert.Contains("<First>BOB,1000</First>", save);
            Assert.Contains("<Second>AAA," + height + "</Second>", save);
            Assert.Contains("<Third>SUE,10</Third>", save);

            // A returns to the level with the height counter reset to 0.
            driver.Press("A").WaitFor(Room.EndlessTwo);
            Assert.Equal(0, ScoreKeeper.HighestHeight);
        }

        [Fact]
        public void PiratesFireCannonBallsSwingPiratesAndEvery4000PixelsSendAParrotBossThatDiesUnderHitsWithoutEndingTheRun()
        {
            Driver driver = Driver.At(Room.EndlessSix, false);
            HashSet<string> seen = new HashSet<string>();
            driver.Press("A");
            Climb(driver, 3600, seen);
            Assert.Contains("enemy_rope", seen);
            Assert.Contains("enemy_pirate", seen);
            // Last picks the most recent rope; its Rotation must change within 5 frames, which
            // shows that the swing runs.
            SceneItem rope = SceneItem.Root.Children.Last(item => item.UpdateModules.Any(m => m is PirateSwingUpdate));
            float swing = rope.Rotation;
            driver.Hold("", 5);
            Assert.NotEqual(swing, rope.Rotation);

            // Single fails unless exactly one boss item and exactly one health bar exist; calling
            // Equals on the literal keeps a null Tag from throwing.
            SceneItem parrot = SceneItem.Root.Children.Single(item => item.UpdateModules.Any(m => m is EndlessBossUpdate));
            SceneItem bar = SceneItem.UiRoot.Children.Single(item => "healthBar".Equals(item.Tag));
            HealthDraw health = (HealthDraw)bar.DrawModule;
            Assert.Equal(3, health.BossHealth);
            // Makes up to 10 attacks. Each waits for the ninja to be airborne, holds A for one
            // frame, then uses Move to place the ninja 16 pixels right of the parrot and 32 below
            // it, so the view follows; 21 frames let the hit land. The loop ends when the bar
            // loses its draw module.
            for (int tries = 0; bar.DrawModule != null && tries < 10; tries++)
            {
                Until(driver, () => State == NinjaState.Jump || State == NinjaState.Fall);
                driver.Hold("A");
                Move(parrot.PositionY + 32 - Globals.Ninja.PositionY);
                Globals.Ninja.PositionX = parrot.PositionX + 16;
                driver.Hold("").Hold("", 20);
            }
            // The boss dies without ending the run: the ninja is not in Finish, and LevelLength
            // stays float.MaxValue.
            Assert.Equal(0, health.BossHealth);
            Assert.Null(bar.DrawModule);
            Assert.NotEqual(NinjaState.Finish, State);
            Assert.Equal(float.MaxValue, Globals.LevelLength);

            // Climbing 5000 more from the current height must bring a new bar that is drawn; the
            // old bar may remain without a draw module, so only drawn bars are counted.
            Climb(driver, -Globals.Ninja.PositionY + 5000);
            Assert.Equal(Room.EndlessSix, StateService.CurrentRoom);
            Assert.Single(SceneItem.UiRoot.Children, item => "healthBar".Equals(item.Tag) && item.DrawModule != null);
        }

        [Fact]
        public void TheFullVersionWithThePiratesUnlockGoesFromTheLevelSelectIntoPirates()
        {
            // Unlocks is set on the loaded save after reaching the main menu and before the level
            // list is opened.
            Driver driver = new Driver(false).StartUp().Press("B").WaitFor(Room.MainMenu);
            Globals.SaveGame.Unlocks = Unlocks.Pirates;
            // DPadDown picks endless and A opens its list; DPadUp from the first level must reach
            // the pirates entry. The 60-frame waits let the wheel settle between presses.
            driver.Press("DPadDown").Hold("", 60).Press("A").Hold("", 60).Press("DPadUp").Hold("", 60);
            Assert.Contains("txt_pirates", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.EndlessSix);
            Assert.Contains("scenery_pirates", SpriteBatch.Drawn);
        }
    }
}
