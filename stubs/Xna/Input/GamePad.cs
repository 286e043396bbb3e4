// Stand-in for XNA 3.1 (see README.md): the controllers, fed from a queue of frames.

using System;
using System.Collections.Generic;
using System.Globalization;

namespace Microsoft.Xna.Framework.Input
{
    /// <summary>
    /// The four controllers: player one's is connected, the other three are not. Player one's states come
    /// from a queue of frames filled by Feed (the console and tests alike); each game frame takes the next
    /// queued state, or nothing held once the queue is empty.
    /// </summary>
    public static class GamePad
    {
        private static readonly object queueLock = new object();
        private static readonly Queue<QueuedState> queue = new Queue<QueuedState>();
        private static readonly Dictionary<string, Buttons> buttonNames = MakeButtonNames();
        private static GamePadState current = MakeState(0);

        /// <summary>
        /// Queues frames for player one's controller. The line names the buttons held, separated by spaces
        /// (A, B, X, Y, Start, Back, DPadUp, DPadDown, DPadLeft, DPadRight, LeftTrigger, RightTrigger, and
        /// LeftThumbstickLeft/Right/Up/Down for a full push of the left stick), then optionally a whole number:
        /// how many frames to hold them (default 1). A line of only a number holds nothing for that many frames;
        /// an empty line is one frame with nothing held. Unknown words are reported on standard error and ignored.
        /// </summary>
        public static void Feed(string line)
        {
            string[] words = (line ?? string.Empty).Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            int count = words.Length;
            int frames = 1;
            int number;
            if (count > 0 && int.TryParse(words[count - 1], NumberStyles.None, CultureInfo.InvariantCulture, out number))
            {
                frames = number;
                count--;
            }

            Buttons held = 0;
            for (int i = 0; i < count; i++)
            {
                Buttons button;
                if (buttonNames.TryGetValue(words[i], out button))
                {
                    held |= button;
                }
                else
                {
                    Console.Error.WriteLine("GamePad: unknown button \"" + words[i] + "\" ignored.");
                }
            }

            if (frames > 0)
            {
                lock (queueLock)
                {
                    queue.Enqueue(new QueuedState(MakeState(held), frames));
                }
            }
        }

        public static GamePadState GetState(PlayerIndex playerIndex)
        {
            if (playerIndex != PlayerIndex.One)
            {
                return new GamePadState();
            }
            lock (queueLock)
            {
                return current;
            }
        }

        public static GamePadCapabilities GetCapabilities(PlayerIndex playerIndex)
        {
            return new GamePadCapabilities(playerIndex == PlayerIndex.One);
        }

        /// <summary>
        /// Accepted; nothing shakes.
        /// </summary>
        public static bool SetVibration(PlayerIndex playerIndex, float leftMotor, float rightMotor)
        {
            return true;
        }

        /// <summary>
        /// How many frames are still queued.
        /// </summary>
        internal static long QueuedFrames
        {
            get
            {
                lock (queueLock)
                {
                    long total = 0;
                    foreach (QueuedState queued in queue)
                    {
                        total += queued.Frames;
                    }
                    return total;
                }
            }
        }

        /// <summary>
        /// Player one's controller takes its next state (called by the game loop at the start of a frame).
        /// </summary>
        internal static void NextFrame()
        {
            lock (queueLock)
            {
                if (queue.Count == 0)
                {
                    current = MakeState(0);
                    return;
                }
                QueuedState next = queue.Peek();
                current = next.State;
                next.Frames--;
                if (next.Frames == 0)
                {
                    queue.Dequeue();
                }
            }
        }

        /// <summary>
        /// Empties the queue; nothing is held.
        /// </summary>
        internal static void Reset()
        {
            lock (queueLock)
            {
                queue.Clear();
                current = MakeState(0);
            }
        }

        private static GamePadState MakeState(Buttons held)
        {
            Vector2 left = Vector2.Zero;
            if ((held & Buttons.LeftThumbstickLeft) != 0)
            {
                left.X -= 1f;
            }
            if ((held & Buttons.LeftThumbstickRight) != 0)
            {
                left.X += 1f;
            }
            if ((held & Buttons.LeftThumbstickUp) != 0)
            {
                left.Y += 1f;
            }
            if ((held & Buttons.LeftThumbstickDown) != 0)
            {
                left.Y -= 1f;
            }
            return new GamePadState(held, new GamePadThumbSticks(left, Vector2.Zero), true);
        }

        private static Dictionary<string, Buttons> MakeButtonNames()
        {
            Dictionary<string, Buttons> names = new Dictionary<string, Buttons>(StringComparer.OrdinalIgnoreCase);
            foreach (Buttons button in Enum.GetValues<Buttons>())
            {
                names.Add(button.ToString(), button);
            }
            return names;
        }

        /// <summary>
        /// A state held for a number of frames.
        /// </summary>
        private sealed class QueuedState
        {
            public QueuedState(GamePadState state, int frames)
            {
                this.State = state;
                this.Frames = frames;
            }

            public GamePadState State { get; private set; }

            public int Frames { get; set; }
        }
    }
}
