/*
 * Runs a leaderboard browser screen: it keeps one selected table, copies that table's title and
 * ten "name,score" entries from the save game into parallel arrays, and serves them to the screen
 * through the getters. Each frame Update reads the controller. It steps the selection backward or
 * forward, with wrap-around, and goes to the main menu on A. Every step calls ParseLeaderboard
 * again, so the arrays always show the table that GetLeaderboard returns. Stepping does enum
 * arithmetic, so it visits every value between the two wrap ends in their numeric order.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class AllLeaderboardsUpdate : UpdateModule
    {
        private string tableName;
        /// <summary>
        /// Parallel to name: score[i] and name[i] are the same entry, index 0 the first place
        /// through index 9 the tenth.
        /// </summary>
        private int[] score;
        private string[] name;
        private Leaderboard leaderboard;

        /// <summary>
        /// Seconds since the last stick-driven step; only the thumbstick branches reset it, so
        /// button presses leave it running.
        /// </summary>
        private float elapsedTime;

        public AllLeaderboardsUpdate(SceneItem owner)
            : base(owner)
        {
            // The starting table must be one of the cases ParseLeaderboard handles, or the title
            // and arrays stay empty.
            this.leaderboard = Leaderboard.NinjaTraineeSamurai;

            this.score = new int[10];
            this.name = new string[10];

            this.elapsedTime = 0.0f;

            ParseLeaderboard();
        }

        public override void Update(GameTime gameTime)
        {
            this.elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Called on every frame, not once, so the message is requested again for as long as
            // this screen is updating.
            ObjectFactory.ShowMessage(DisplayText.FinishLevel);

            // Each button counts only on the frame it goes from up to down, so holding it gives
            // one step. The else-if order allows one action per frame: triggers and D-pad first,
            // then the stick, then A.
            if (Globals.Input.CurrentIsDown(Buttons.LeftTrigger) && Globals.Input.PrevIsUp(Buttons.LeftTrigger) ||
                Globals.Input.CurrentIsDown(Buttons.DPadLeft) && Globals.Input.PrevIsUp(Buttons.DPadLeft))
            {
                BackwardPressed();
            }
            else if (Globals.Input.CurrentIsDown(Buttons.RightTrigger) && Globals.Input.PrevIsUp(Buttons.RightTrigger) ||
                     Globals.Input.CurrentIsDown(Buttons.DPadRight) && Globals.Input.PrevIsUp(Buttons.DPadRight))
            {
                ForwardPressed();
            }
            else if (Globals.Input.CurrentThumbPosition(Thumbstick.Left).X < -0.5f && this.elapsedTime > 0.25f)
            {
                // Past half deflection the stick steps once as soon as more than 0.25 s have built
                // up, then roughly every quarter second while held, e.g. steps near 0.26, 0.52 and
                // 0.78 s after the first frame with nothing built up.
                this.elapsedTime = 0.0f;
                BackwardPressed();
            }
            else if (Globals.Input.CurrentThumbPosition(Thumbstick.Left).X > 0.5f && this.elapsedTime > 0.25f)
            {
                this.elapsedTime = 0.0f;
                ForwardPressed();
            }
            else if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
            {
                StateService.TransitionRoom(Room.MainMenu);
            }
        }

        /// <summary>
        /// Chooses the save slot that matches the selected enum value, then fills the title and all
        /// ten entries from it, overwriting the previous table.
        /// </summary>
        private void ParseLeaderboard()
        {
            LeaderboardSave save;

            switch (this.leaderboard)
            {
                case Leaderboard.EndlessNinjaCave:
                    save = Globals.SaveGame.EndlessNinjaCave;
                    break;
                case Leaderboard.EndlessTreeEternity:
                    save = Globals.SaveGame.EndlessTreeEternity;
                    break;
                case Leaderboard.EndlessFloatingPalace:
                    save = Globals.SaveGame.EndlessFloatingPalace;
                    break;
                case Leaderboard.EndlessGreatLeap:
                    save = Globals.SaveGame.EndlessGreatLeap;
                    break;
                case Leaderboard.EndlessNinjaExodus:
                    save = Globals.SaveGame.EndlessNinjaExodus;
                    break;
                case Leaderboard.EndlessPirates:
                    save = Globals.SaveGame.EndlessPirates;
                    break;
                case Leaderboard.NinjaTraineeSamurai:
                    save = Globals.SaveGame.NinjaTraineeSamurai;
                    break;
                case Leaderboard.NinjaSamurai:
                    save = Globals.SaveGame.NinjaSamurai;
                    break;
                case Leaderboard.NinjaAssassinSamurai:
                    save = Globals.SaveGame.NinjaAssassinSamurai;
                    break;
                case Leaderboard.NinjaMasterSamurai:
                    save = Globals.SaveGame.NinjaMasterSamurai;
                    break;
                case Leaderboard.ScreamingNinjaSamurai:
                    save = Globals.SaveGame.ScreamingNinjaSamurai;
                    break;
                case Leaderboard.NinjaTraineeDemon:
                    save = Globals.SaveGame.NinjaTraineeDemon;
                    break;
                case Leaderboard.NinjaDemon:
                    save = Globals.SaveGame.NinjaDemon;
                    break;
                case Leaderboard.NinjaAssassinDemon:
                    save = Globals.SaveGame.NinjaAssassinDemon;
                    break;
                case Leaderboard.NinjaMasterDemon:
                    save = Globals.SaveGame.NinjaMasterDemon;
                    break;
                case Leaderboard.ScreamingNinjaDemon:
                    save = Globals.SaveGame.ScreamingNinjaDemon;
                    break;
                // Any value without a case returns here and leaves the previous table's title,
                // names and scores in place.
                default:
                    return;
            }

            this.tableName = save.Title;

            // Each entry is split at commas: part 0 is the name, part 1 the score, e.g. "AAA,1200"
            // gives name "AAA" and score 1200. An entry without a comma throws
            // IndexOutOfRangeException, and a non-numeric score throws FormatException.
            string[] split = save.First.Split(",".ToCharArray());
            this.name[0] = split[0];
            this.score[0] = Convert.ToInt32(split[1]);

            split = save.Second.Split(",".ToCharArray());
            this.name[1] = split[0];
            this.score[1] = Convert.ToInt32(split[1]);

            split = save.Third.Split(",".ToCharArray());
            this.name[2] = split[0];
            this.score[2] = Convert.ToInt32(split[1]);

            split = save.Fourth.Split(",".ToCharArray());
            this.name[3] = split[0];
            this.score[3] = Convert.ToInt32(split[1]);

            split = save.Fifth.Split(",".ToCharArray());
            this.name[4] = split[0];
            this.score[4] = Convert.ToInt32(split[1]);

            split = save.Sixth.Split(",".ToCharArray());
            this.name[5] = split[0];
            this.score[5] = Convert.ToInt32(split[1]);

            split = save.Seventh.Split(",".ToCharArray());
            this.name[6] = split[0];
            this.score[6] = Convert.ToInt32(split[1]);

            split = save.Eighth.Split(",".ToCharArray());
            this.name[7] = split[0];
            this.score[7] = Convert.ToInt32(split[1]);

            split = save.Ninth.Split(",".ToCharArray());
            this.name[8] = split[0];
            this.score[8] = Convert.ToInt32(split[1]);

            split = save.Tenth.Split(",".ToCharArray());
            this.name[9] = split[0];
            this.score[9] = Convert.ToInt32(split[1]);
        }

        /// <summary>
        /// At the lowest end, NinjaTraineeSamurai, it wraps to EndlessPirates; otherwise it moves
        /// one value down. It then reloads the arrays and plays the click.
        /// </summary>
        private void BackwardPressed()
        {
            if (this.leaderboard == Leaderboard.NinjaTraineeSamurai)
            {
                this.leaderboard = Leaderboard.EndlessPirates;
            }
            else
            {
                this.leaderboard = this.leaderboard - 1;
            }

            ParseLeaderboard();

            Globals.Audio.PlaySoundEffect("snd_click");
        }

        /// <summary>
        /// Mirror of BackwardPressed: from EndlessPirates it wraps to NinjaTraineeSamurai,
        /// otherwise it moves one value up.
        /// </summary>
        private void ForwardPressed()
        {
            if (this.leaderboard == Leaderboard.EndlessPirates)
            {
                this.leaderboard = Leaderboard.NinjaTraineeSamurai;
            }
            else
            {
                this.leaderboard = this.leaderboard + 1;
            }

            ParseLeaderboard();

            Globals.Audio.PlaySoundEffect("snd_click");
        }

        /// <summary>
        /// No range check here: an index outside 0 to 9 throws, unlike GetScore.
        /// </summary>
        public string GetName(int index)
        {
            return this.name[index];
        }

        public string GetScore(int index)
        {
            // Out-of-range indexes give an empty string rather than throwing; the bound is
            // name.Length, which equals score.Length (both 10).
            if (index < 0 || index >= this.name.Length)
            {
                return "";
            }

            return this.score[index].ToString();
        }

        public string GetTitle()
        {
            return this.tableName;
        }

        public Leaderboard GetLeaderboard()
        {
            return this.leaderboard;
        }
    }
}
