/*
 * Playthrough tests that drive whole levels, endings, the pause menu and the high-score entry
 * through the controller, checking room changes, game state, scores, saved files and the names
 * SpriteBatch.Drawn records. Most levels are played by Pilot, which each frame reads the children
 * of Root around the ninja, picks a stick direction and at most one button, and sends them to
 * Driver.Hold until its condition holds. Boss fights use KillBoss, which repeats Strike until the
 * bar found by HealthBar reaches zero. Strike gets the ninja airborne and attacking, then calls
 * his first collision module with the item Boss finds, so the hit does not depend on the physics
 * happening to meet. FallToTheBottom holds left until the ninja is dead, which the tests use to
 * cause a fall and a retry.
 */
using System;
using System.IO;
using Microsoft.Xna.Framework.Graphics;
using NinjaGuardian;
using Xunit;

namespace NinjaGuardian.Tests
{
    /// <summary>
    /// The levels, played through the controller: the ninja's controls, the tutorial, the arcade levels
    /// and bosses, the endings, the pause menu and the high-score entry.
    /// </summary>
    public class PlayTests
    {
        [Fact]
        public void TheNinjaRunsJumpsIsKnockedDownUsesHisAbilitiesWhileTheyLastScoresAndRestartsTheRoomWithoutTheFailedTrysPoints()
        {
            Globals.DifficultyLevel = DifficultyLevel.NinjaMaster;
            Driver driver = Driver.At(Room.ArcadeOne);
            // Running right moves the ninja past x 16 while the start message is still drawn.
            driver.Hold("LeftThumbstickRight", 20);
            Assert.Contains("txt_start_level", SpriteBatch.Drawn);
            Assert.True(Globals.Ninja.PositionX > 16);
            driver.Hold("LeftThumbstickLeft", 20).Press("A");
            NinjaUpdate ninja = Globals.GetNinjaUpdate();
            Assert.Equal(NinjaState.Jump, ninja.State);
            Assert.DoesNotContain("txt_start_level", SpriteBatch.Drawn);

            ObjectFactory.CreateProjectile(ProjectileType.FireBall, Globals.Ninja.Position);
            driver.Hold("");
            // A fireball on the ninja knocks him down: his vertical speed becomes 100, positive
            // being downward.
            Assert.Equal(100, ninja.VSpeed, 0);

            // LeftTrigger raises the shield and spends it, leaving no shields, and the shield is
            // drawn as shuriken.
            driver.Press("LeftTrigger");
            Assert.True(Globals.ShieldOn);
            Assert.Equal(0, Globals.NumberOfShields);
            Assert.Contains("shuriken", SpriteBatch.Drawn);
            // RightTrigger in the air is a double jump, so the state stays Jump.
            driver.Press("RightTrigger");
            Assert.Equal(NinjaState.Jump, ninja.State);
            driver.Press("RightTrigger").Hold("", 60).Press("RightTrigger");
            Assert.Equal(0, Globals.NumberOfDoubleJumps);
            Assert.Equal(NinjaState.Fall, ninja.State);

            // Pilot plays until a first point is scored, so the fall below has points to lose.
            Pilot(driver, () => ScoreKeeper.CurrentScore > 0);
            int deaths = ScoreKeeper.NumberOfDeaths;
            FallToTheBottom(driver);
            Assert.Contains("txt_continue", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.ArcadeOne);
            // After the retry the score is back to 0 and the deaths counter has risen by one.
            Assert.Equal(0, ScoreKeeper.CurrentScore);
            Assert.Equal(deaths + 1, ScoreKeeper.NumberOfDeaths);
        }

        [Fact]
        public void TheFiveTutorialLevelsArePlayedInOrderFromTheTutorialCardToTheMainMenu()
        {
            Driver driver = new Driver().StartUp();
            Room[] cards = { Room.TutOneScreen, Room.TutTwoScreen, Room.TutThreeScreen, Room.TutFourScreen, Room.TutFiveScreen };
            Room[] rooms = { Room.TutOne, Room.TutTwo, Room.TutThree, Room.TutFour, Room.TutFive };
            // The shield and double-jump counts each tutorial level is expected to start with, by
            // index alongside rooms.
            int[] shields = { 0, 0, 0, 0, 2 };
            int[] doubleJumps = { 0, 0, 0, 4, 0 };
            driver.Press("A");
            for (int i = 0; i < rooms.Length; i++)
            {
                driver.WaitFor(cards[i]).Press("A").WaitFor(rooms[i]);
                Assert.Equal(shields[i], Globals.NumberOfShields);
                Assert.Equal(doubleJumps[i], Globals.NumberOfDoubleJumps);
                // The lambda reads the loop variable i, but Pilot runs it before i advances, so it
                // always tests the current room.
                Pilot(driver, () => StateService.CurrentRoom != rooms[i]);
            }
            driver.WaitFor(Room.MainMenu);
            Assert.Contains("bkg_title", SpriteBatch.Drawn);
        }

        [Fact]
        public void TheTrialPlaysArcadeOneToThreeUpToThePurchaseScreenAndTheFullVersionsBossesDieAfterTheirHealthAndFinishTheLevel()
        {
            Globals.DifficultyLevel = DifficultyLevel.Ninja;
            Driver driver = Driver.At(Room.ArcadeOneScreen);
            Room[] cards = { Room.ArcadeOneScreen, Room.ArcadeTwoScreen, Room.ArcadeThreeScreen };
            Room[] levels = { Room.ArcadeOne, Room.ArcadeTwo, Room.ArcadeThree };
            for (int i = 0; i < levels.Length; i++)
            {
                driver.WaitFor(cards[i]).Press("A").WaitFor(levels[i]);
                if (levels[i] == Room.ArcadeThree)
                {
                    // At this difficulty the ArcadeThree bar is expected to start one below
                    // BossHealth[1].
                    KillBoss(driver, DifficultySettings.BossHealth[1] - 1);
                }
                Pilot(driver, () => StateService.CurrentRoom != levels[i]);
            }
            driver.WaitFor(Room.PurchaseScreen);
            Assert.Contains("bkg_purchase", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.MainMenu);

            driver = Driver.At(Room.ArcadeThree, false);
            // Each boss room is paired by index with the room it leads to and the health its bar
            // is expected to start with.
            Room[] rooms = { Room.ArcadeThree, Room.ArcadeSix, Room.ArcadeSeven, Room.ArcadeNine };
            Room[] next = { Room.ArcadeFourScreen, Room.EndingZero, Room.ArcadeEightScreen, Room.EndingFive };
            int[] health = { DifficultySettings.BossHealth[1] - 1, DifficultySettings.BossHealth[1], 4, 6 };
            for (int i = 0; i < rooms.Length; i++)
            {
                StateService.TransitionRoom(rooms[i]);
                driver.WaitFor(rooms[i]);
                KillBoss(driver, health[i]);
                Pilot(driver, () => StateService.CurrentRoom != rooms[i]);
                driver.WaitFor(next[i]);
            }

            StateService.TransitionRoom(Room.ArcadeEight);
            driver.WaitFor(Room.ArcadeEight);
            // The demon lord is not stunned before any of the bossStunHealth[1] strikes and is
            // stunned after the last one.
            for (int hit = 0; hit < DifficultySettings.bossStunHealth[1]; hit++)
            {
                Assert.False(Globals.GetDemonLordUpdate().Stunned);
                Strike(driver);
            }
            Assert.True(Globals.GetDemonLordUpdate().Stunned);
        }

        [Fact]
        public void TheSamuraiEndingsSumTheTimeBonusAndTheFallsPenaltyOnceForTheBoardOfTheDifficultyAndTheDemonEndingsLeadToTheDemonBoard()
        {
            Globals.DifficultyLevel = DifficultyLevel.NinjaAssassin;
            Driver driver = Driver.At(Room.ArcadeSix, false);
            // A jump and then a fall to the bottom cost one death, which later shows as the falls
            // penalty of -100.
            FallToTheBottom(driver.Press("A"));
            driver.Press("A").WaitFor(Room.ArcadeSix);
            KillBoss(driver, DifficultySettings.BossHealth[2]);
            Pilot(driver, () => StateService.CurrentRoom != Room.ArcadeSix);
            driver.WaitFor(Room.EndingZero);
            Assert.Contains("bkg_credits_samurai", SpriteBatch.Drawn);

            driver.Press("A").WaitFor(Room.EndingOne).Hold("", 200);
            // The bonus scales down from 1000 as CompletionTime grows toward 1200 and is clamped
            // at 0; for a time of 60, (1 - 0.05) * 1000 = 950. Above 900 means a time under 120.
            int bonus = Math.Max((int)((1f - ScoreKeeper.CompletionTime / 1200f) * 1000f), 0);
            Assert.True(bonus > 900);
            Assert.Contains("\"Time Bonus: " + bonus + "\"", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.EndingTwo).Press("A").WaitFor(Room.EndingThree).Hold("", 200);
            Assert.Contains("\"Falls Penalty: -100\"", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.EndingFour).Hold("", 60);
            // Bonus and penalty are each counted once on top of BeginningScore.
            int total = ScoreKeeper.BeginningScore + bonus - 100;
            Assert.Equal(total, ScoreKeeper.TotalScore);
            Assert.Contains("\"Final Score: " + total + "\"", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.Leaderboard);
            // The board shown is the one for the difficulty and the samurai campaign.
            Assert.Contains("\"Ninja Assassin\"", SpriteBatch.Drawn);
            Assert.Contains("\"Evil Samurai Warlord\"", SpriteBatch.Drawn);
            Assert.Contains("\"" + total + "\"", SpriteBatch.Drawn);

            // The demon endings lead to the Demon King board at the same difficulty.
            StateService.TransitionRoom(Room.EndingFive);
            driver.WaitFor(Room.EndingFive).Press("A").WaitFor(Room.EndingSix).Press("A").WaitFor(Room.EndingSeven)
                .Press("A").WaitFor(Room.Leaderboard);
            Assert.Contains("\"Demon King\"", SpriteBatch.Drawn);
            Assert.Contains("\"Ninja Assassin\"", SpriteBatch.Drawn);
        }

        [Fact]
        public void ThePauseMenuFreezesEveryLevelResumesHasOptionsAndLeavesForTheMainMenuAndTheTrialAddsPurchase()
        {
            Driver driver = Driver.At(Room.TutOne);
            driver.Hold("", 30).Press("Start");
            Assert.Equal(GameState.Paused, StateService.CurrentGameState);
            // This build shows the purchase button in the pause menu.
            Assert.Contains("btn_purchase", SpriteBatch.Drawn);
            driver.Press("A");
            Assert.Equal(GameState.InRoom, StateService.CurrentGameState);
            // The pause comes in mid-jump, so an unchanged height over 30 frames shows the ninja
            // is frozen.
            driver.Press("A").Hold("", 5).Press("Start");
            float height = Globals.Ninja.PositionY;
            driver.Hold("", 30);
            Assert.Equal(GameState.Paused, StateService.CurrentGameState);
            Assert.Equal(height, Globals.Ninja.PositionY);

            // DPadDown, held apart from A by 30 frames, moves to the next item; opening it shows
            // the options with the vibrate button.
            driver.Press("DPadDown").Hold("", 30).Press("A");
            Assert.Contains("btn_vibrate", SpriteBatch.Drawn);
            int volume = Globals.Audio.GetMusicVolume();
            // Holding right for 20 frames on the first option raises the music volume by exactly
            // one.
            driver.Press("A").Hold("LeftThumbstickRight", 20).Press("B");
            Assert.Equal(volume + 1, Globals.Audio.GetMusicVolume());
            // Two more steps down reach vibrate, and A turns it off.
            driver.Press("DPadDown").Hold("", 30).Press("DPadDown").Hold("", 30).Press("A");
            Assert.False(Globals.VibrateController);
            // The first B only closes the options: the ninja is still frozen. The second B resumes
            // the game, and the jump goes on.
            driver.Press("B");
            Assert.Equal(height, Globals.Ninja.PositionY);
            driver.Press("B");
            Assert.Equal(GameState.InRoom, StateService.CurrentGameState);
            Assert.NotEqual(height, Globals.Ninja.PositionY);

            // Start, DPadUp and A pick the menu item that leaves for the main menu.
            driver.Press("Start").Press("DPadUp").Hold("", 30).Press("A").WaitFor(Room.MainMenu);

            driver = Driver.At(Room.TutOne, false);
            // Every tutorial and arcade level is paused and resumed with Start, in rooms built
            // with false, which show no purchase button.
            foreach (Room room in new Room[] { Room.TutOne, Room.TutTwo, Room.TutThree, Room.TutFour, Room.TutFive,
                Room.ArcadeOne, Room.ArcadeTwo, Room.ArcadeThree, Room.ArcadeFour, Room.ArcadeFive, Room.ArcadeSix,
                Room.ArcadeSeven, Room.ArcadeEight, Room.ArcadeNine })
            {
                StateService.TransitionRoom(room);
                driver.WaitFor(room).Press("Start");
                Assert.Equal(GameState.Paused, StateService.CurrentGameState);
                Assert.DoesNotContain("btn_purchase", SpriteBatch.Drawn);
                driver.Press("Start");
                Assert.Equal(GameState.InRoom, StateService.CurrentGameState);
            }
            driver.Press("Start").Press("DPadUp").Hold("", 30).Press("A").WaitFor(Room.MainMenu);
        }

        [Fact]
        public void AHighScoreTakesThreeInitialsSavesTheBoardAndUnlocksTheNextCampaignAndAScoreThatBeatsNoRowOnlyShowsTheBoard()
        {
            // Reached directly, EndingFour leaves a score that beats no row of the board, so the
            // board shows only the continue prompt and nothing is saved.
            Driver driver = Driver.At(Room.EndingFour, false);
            driver.Press("A").WaitFor(Room.Leaderboard).Hold("", 30);
            Assert.Contains("txt_continue", SpriteBatch.Drawn);
            driver.Press("A").WaitFor(Room.MainMenu);
            Assert.False(File.Exists(Driver.SaveFile));

            // Going through the endings from EndingOne computes a total that earns a place on the
            // board.
            StateService.TransitionRoom(Room.EndingOne);
            driver.WaitFor(Room.EndingOne).Press("A").WaitFor(Room.EndingTwo).Press("A").WaitFor(Room.EndingThree)
                .Press("A").WaitFor(Room.EndingFour).Press("A").WaitFor(Room.Leaderboard).Hold("", 15);
            int total = ScoreKeeper.TotalScore;
            driver.Press("DPadUp").Press("A").Hold("", 15).Press("LeftThumbstickDown").Press("A").Press("B");
            // The letters entered so far are drawn as text; B, DPadUp and two A presses then
            // finish the name as BAA.
            Assert.Contains("\"BZ\"", SpriteBatch.Drawn);
            driver.Hold("", 15).Press("DPadUp").Press("A").Press("A");
            Assert.Contains("\"BAA\"", SpriteBatch.Drawn);
            // The save file stores the row as the name and the total joined by a comma in its
            // First element.
            Assert.Contains("<First>BAA," + total + "</First>", File.ReadAllText(Driver.SaveFile));
            Assert.Equal(Unlocks.Demons, Globals.SaveGame.Unlocks);
            driver.Press("A").WaitFor(Room.MainMenu);

            StateService.TransitionRoom(Room.EndingSix);
            driver.WaitFor(Room.EndingSix).Press("A").WaitFor(Room.EndingSeven).Press("A").WaitFor(Room.Leaderboard);
            // The demon board already lists BAA, and the new entry is BAB, which raises the
            // unlocks to Pirates in the saved file.
            Assert.Contains("\"BAA\"", SpriteBatch.Drawn);
            driver.Hold("", 15).Press("DPadUp").Press("A");
            Assert.Contains("\"BAB\"", SpriteBatch.Drawn);
            Assert.Contains("<Unlocks>Pirates</Unlocks>", File.ReadAllText(Driver.SaveFile));
            driver.Press("A").WaitFor(Room.MainMenu);
        }

        /// <summary>
        /// Steers the ninja to the left wall, where no platform is, until he falls to the bottom.
        /// </summary>
        private static void FallToTheBottom(Driver driver)
        {
            // Holding left for at most 1200 frames, stopping as soon as the ninja is dead; the
            // assertion after the loop fails if he never dies.
            for (int i = 0; i < 1200 && Globals.GetNinjaUpdate().State != NinjaState.Dead; i++)
            {
                driver.Hold("LeftThumbstickLeft");
            }
            Assert.Equal(NinjaState.Dead, Globals.GetNinjaUpdate().State);
        }

        /// <summary>
        /// Strikes the boss until the health its difficulty gives it is gone, each hit shown on the health bar
        /// (a fall meanwhile restarts the room and the boss with it).
        /// </summary>
        private static void KillBoss(Driver driver, int health)
        {
            // The bar must start at the health the caller expects for this boss and difficulty.
            Assert.Equal(health, HealthBar().BossHealth);
            // The bar is looked up again each round, because a fall restarts the room and builds a
            // new bar; the loop also stops if no bar is left.
            for (HealthDraw bar = HealthBar(); bar != null && bar.BossHealth > 0; bar = HealthBar())
            {
                int left = bar.BossHealth;
                Assert.NotEqual(NinjaState.Finish, Globals.GetNinjaUpdate().State);
                Strike(driver);
                // Each strike must either lower the health or be followed by a new bar after a
                // restart.
                Assert.True(bar != HealthBar() || bar.BossHealth < left);
            }
            // Killing the boss must finish the level.
            Assert.Equal(NinjaState.Finish, Globals.GetNinjaUpdate().State);
        }

        /// <summary>
        /// The ninja's attack striking the boss: A in the air, then the collision the ninja's physics reports.
        /// </summary>
        private static void Strike(Driver driver)
        {
            Func<NinjaState> state = () => Globals.GetNinjaUpdate().State;
            // Strike retries until an attack lands, or until the level is finished some other way.
            while (state() != NinjaState.Finish)
            {
                // Pilot plays until the ninja is airborne with a boss present, or until the level
                // is finished.
                Pilot(driver, () => state() == NinjaState.Finish || Boss() != null && (state() == NinjaState.Jump || state() == NinjaState.Fall));
                driver.Hold("");
                if (state() == NinjaState.Jump || state() == NinjaState.Fall)
                {
                    // A in the air starts the attack.
                    driver.Hold("A");
                }
                if (state() == NinjaState.Attack && Boss() != null)
                {
                    // The collision is sent by hand to the ninja's first collision module, so the
                    // hit lands once he attacks, whatever the physics reports; then 20 frames let
                    // it play out.
                    Globals.Ninja.CollisionModules[0].CollisionResponse(Boss());
                    driver.Hold("", 20);
                    return;
                }
            }
        }

        private static SceneItem Boss()
        {
            foreach (SceneItem item in SceneItem.Root.Children)
            {
                // Only items with a physics module and the boss or miniboss tag count, and the
                // first such child of Root is returned.
                if (item.PhysicsModule != null && ("boss".Equals(item.Tag) || "miniboss".Equals(item.Tag)))
                {
                    return item;
                }
            }
            return null;
        }

        private static HealthDraw HealthBar()
        {
            foreach (SceneItem item in SceneItem.UiRoot.Children)
            {
                // The first UiRoot child drawn by a HealthDraw is the bar; null means none is
                // shown.
                if (item.DrawModule is HealthDraw)
                {
                    return (HealthDraw)item.DrawModule;
                }
            }
            return null;
        }

        /// <summary>
        /// Plays the room by stick and buttons as a player would, from what the room holds, until done says so:
        /// steers under the highest platform or foe the jump can reach, attacks foes in reach, raises the shield
        /// against a projectile, double-jumps when nothing is in reach, and presses A when dead or finished.
        /// </summary>
        private static void Pilot(Driver driver, Func<bool> done, int maxFrames = 20000)
        {
            // Set when a button went out on the last frame, so a button is sent at most every
            // other frame: a wanted A, A, A goes out as A, nothing, A, and each press reads as
            // new.
            bool pressed = false;
            for (int frame = 0; frame < maxFrames && !done(); frame++)
            {
                // During transitions and pauses, only empty frames are sent.
                if (StateService.CurrentGameState != GameState.InRoom)
                {
                    driver.Hold("");
                    continue;
                }
                NinjaUpdate ninja = Globals.GetNinjaUpdate();
                float x = Globals.Ninja.PositionX, y = Globals.Ninja.PositionY;
                bool grounded = ninja.State == NinjaState.Land || ninja.State == NinjaState.Start || ninja.State == NinjaState.Running;
                // The apex is the ninja's y less the rise left at the current speed, v squared
                // over 3000 when rising, less 270 more when on the ground. At y 400 and VSpeed
                // -300 it is 400 - 30 = 370; grounded, it is 130.
                float apex = y - (ninja.VSpeed < 0 ? ninja.VSpeed * ninja.VSpeed / 3000 : 0) - (grounded ? 270 : 0);
                SceneItem target = null;
                bool foeNear = false, projectileNear = false;
                foreach (SceneItem item in SceneItem.Root.Children)
                {
                    if (item.PhysicsModule == null || item == Globals.Ninja)
                    {
                        continue;
                    }
                    bool foe = "enemy".Equals(item.Tag);
                    float above = y - item.PositionY;
                    // A candidate lies lower than apex + 10 and no more than 32 above the ninja,
                    // or 40 for a foe; of these, the one with the smallest y wins. At y 400, a
                    // platform at 380 qualifies and one at 300 does not.
                    if ((foe || "platform".Equals(item.Tag)) && item.PositionY > apex + 10 && above < (foe ? 40 : 32)
                        && (target == null || item.PositionY < target.PositionY))
                    {
                        target = item;
                    }
                    // A foe counts as near within 60 sideways and from 40 below to 80 above; a
                    // projectile counts from 0 to 120 above.
                    foeNear |= foe && above > -40 && above < 80 && Math.Abs(item.PositionX - x) < 60;
                    projectileNear |= "projectile".Equals(item.Tag) && above > 0 && above < 120;
                }
                // The stick stays centred when there is no target or the target is within 3 pixels
                // sideways.
                string stick = target == null || Math.Abs(target.PositionX - x) <= 3 ? ""
                    : target.PositionX > x ? "LeftThumbstickRight" : "LeftThumbstickLeft";
                string button = "";
                if (ninja.State == NinjaState.Dead || ninja.State == NinjaState.Finish)
                {
                    stick = "";
                    button = "A";
                }
                else if (ninja.State == NinjaState.Start || ninja.State == NinjaState.Running)
                {
                    // On the ground, he jumps when there is no steering to do, when the target is
                    // below him, or when the target's x is past 336.
                    button = stick == "" || target.PositionY > y || target.PositionX > 336 ? "A" : "";
                }
                else if (foeNear)
                {
                    // In the air, attacking a near foe comes before raising the shield or a double
                    // jump.
                    button = "A";
                }
                else if (projectileNear && !Globals.ShieldOn && Globals.NumberOfShields > 0)
                {
                    button = "LeftTrigger";
                }
                else if (target == null && ninja.VSpeed > 0 && Globals.NumberOfDoubleJumps > 0)
                {
                    // A double jump is used only while falling with nothing to steer to and one
                    // still left.
                    button = "RightTrigger";
                }
                button = pressed ? "" : button;
                pressed = button != "";
                // The stick and button names are sent as one space-separated string.
                driver.Hold(stick + " " + button);
            }
            // If maxFrames run out before done holds, the failure names the room the pilot was
            // stuck in.
            Assert.True(done(), "the pilot did not get through " + StateService.CurrentRoom);
        }
    }
}
