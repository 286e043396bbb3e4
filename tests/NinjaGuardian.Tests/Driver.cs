using System;
using System.IO;
using System.Reflection;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using NinjaGuardian;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NinjaGuardian.Tests
{
    /// <summary>
    /// Starts the game as Program does and plays it through the controller stand-in.
    /// The game keeps static state, so each test starts from a fresh game, a fresh save folder and the trial.
    /// </summary>
    public sealed class Driver
    {
        /// <summary>
        /// Every new Driver deletes this folder, so a save from an earlier test never loads.
        /// </summary>
        public static readonly string SaveFolder = System.IO.Path.Combine(AppContext.BaseDirectory, "SavedGames", "NinjaGuardian");
        public static string SaveFile { get { return System.IO.Path.Combine(SaveFolder, "ninjasave.sav"); } }

        public readonly NinjaGuardianGame Game;

        public Driver(bool trial = true)
        {
            // The check is needed because Directory.Delete throws on a folder that does not exist.
            if (Directory.Exists(SaveFolder))
            {
                Directory.Delete(SaveFolder, true);
            }
            Guide.IsTrialMode = trial;
            // Every private static field of StateService is set to null, so no room or state
            // carries over from an earlier test.
            foreach (FieldInfo field in typeof(StateService).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
            {
                field.SetValue(null, null);
            }
            Globals.SaveGame = null;
            Globals.NewSave = false;
            Globals.VibrateController = true;
            Globals.LeaderboardInitials = "";
            Globals.RestartLevelScore = false;
            ScoreKeeper.ResetScoreKeeper();
            // The game is built last so that it starts from the reset statics.
            Game = new NinjaGuardianGame();
        }

        /// <summary>Holds the buttons (XNA names, space separated; "" for none) for that many frames.</summary>
        public Driver Hold(string buttons, int frames = 1)
        {
            GamePad.Feed(buttons + " " + frames);
            for (int i = 0; i < frames; i++)
            {
                Game.Tick();
            }
            return this;
        }

        /// <summary>Presses the buttons for one frame, then lets go for a frame.</summary>
        public Driver Press(string buttons)
        {
            // The released frame lets the next press count, since the input handler sees a press
            // only on the frame it starts.
            return Hold(buttons).Hold("");
        }

        /// <summary>Waits until the given room is entered and playing, failing after maxFrames.</summary>
        public Driver WaitFor(Room room, int maxFrames = 1200)
        {
            // The check comes before each frame, so a room that is already reached costs no frame.
            for (int i = 0; i < maxFrames; i++)
            {
                // The room alone is not enough: during a transition the state is not yet InRoom.
                if (StateService.CurrentRoom == room && StateService.CurrentGameState == GameState.InRoom)
                {
                    return this;
                }
                Hold("");
            }
            throw new Xunit.Sdk.XunitException("room " + room + " not reached; in " + StateService.CurrentRoom + " " + StateService.CurrentGameState);
        }

        /// <summary>Plays the start-up: the intro, A at the controller prompt, the storage device and the save, up to the given room.</summary>
        public Driver StartUp(Room firstRoom = Room.TutIntro)
        {
            // A is pressed at the controller prompt; the rest of the start-up runs without input.
            return WaitFor(Room.GetController).Press("A").WaitFor(firstRoom);
        }

        /// <summary>Starts a new game and changes room to the given one, as the game's own modules do.</summary>
        public static Driver At(Room room, bool trial = true)
        {
            Driver driver = new Driver(trial).StartUp();
            // This skips the menus and changes room directly.
            StateService.TransitionRoom(room);
            return driver.WaitFor(room);
        }
    }
}
