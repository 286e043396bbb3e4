// Stand-in for XNA 3.1 (see README.md): the game loop.

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework
{
    /// <summary>
    /// The game loop. A frame is: the controller's next state, Update, then Draw, with 1/60 s of game time.
    /// Run() drives frames from standard input (the controller) and prints the screen to standard output;
    /// Tick() runs one frame, so a test can step the game.
    /// </summary>
    public class Game : IDisposable
    {
        private static readonly TimeSpan FrameTime = TimeSpan.FromTicks(166667);

        private readonly GameComponentCollection components = new GameComponentCollection();
        private readonly GameServiceContainer services = new GameServiceContainer();
        private readonly ContentManager content;

        private bool started;
        private bool exitRequested;
        private int frameNumber;
        private List<string> lastPrinted;

        public Game()
        {
            // A console title finds Content/ and SavedGames/ beside the program.
            Environment.CurrentDirectory = AppContext.BaseDirectory;
            this.content = new ContentManager(this.services);

            // A new game starts with an idle controller and nothing drawn.
            GamePad.Reset();
            SpriteBatch.ResetFrames();
        }

        internal GraphicsDeviceManager GraphicsDeviceManager { get; set; }

        public ContentManager Content
        {
            get { return this.content; }
        }

        public GameComponentCollection Components
        {
            get { return this.components; }
        }

        public GameServiceContainer Services
        {
            get { return this.services; }
        }

        public GraphicsDevice GraphicsDevice
        {
            get { return this.GraphicsDeviceManager == null ? null : this.GraphicsDeviceManager.GraphicsDevice; }
        }

        /// <summary>
        /// Always true: the game never loses focus here.
        /// </summary>
        public bool IsActive
        {
            get { return true; }
        }

        /// <summary>
        /// Kept, no effect: every frame is 1/60 s of game time.
        /// </summary>
        public bool IsFixedTimeStep { get; set; }

        /// <summary>
        /// Kept, no effect: there is no mouse.
        /// </summary>
        public bool IsMouseVisible { get; set; }

        /// <summary>
        /// Runs the game: starts it up, then plays frames from standard input until Exit() or the end of input.
        /// From a file or a pipe, a line is read only when the controller's queue is empty and frames run as fast
        /// as they can; from a terminal, lines are read as they come and frames run 60 times a second.
        /// </summary>
        public void Run()
        {
            this.StartUp();
            if (Console.IsInputRedirected)
            {
                this.RunFromRedirectedInput();
            }
            else
            {
                this.RunFromTerminal();
            }
            this.UnloadContent();
        }

        /// <summary>
        /// Runs one frame, starting the game up first if it has not been.
        /// </summary>
        public void Tick()
        {
            this.StartUp();

            this.frameNumber++;
            GameTime gameTime = new GameTime(FrameTime);

            GamePad.NextFrame();
            this.Update(gameTime);
            if (this.exitRequested)
            {
                return;
            }

            SpriteBatch.BeginFrame();
            this.Draw(gameTime);
            SpriteBatch.EndFrame();
            this.PrintScreen();
        }

        /// <summary>
        /// Asks the game to stop: this frame is not drawn and Run() ends after it.
        /// </summary>
        public void Exit()
        {
            this.exitRequested = true;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Initializes each component in the order they were added, then loads the content.
        /// </summary>
        protected virtual void Initialize()
        {
            foreach (IGameComponent component in this.components.ToArray())
            {
                component.Initialize();
            }
            this.LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        /// <summary>
        /// Updates each component in the order they were added.
        /// </summary>
        protected virtual void Update(GameTime gameTime)
        {
            foreach (IGameComponent component in this.components.ToArray())
            {
                GameComponent updateable = component as GameComponent;
                if (updateable != null)
                {
                    updateable.Update(gameTime);
                }
            }
        }

        /// <summary>
        /// Draws each drawable component in the order they were added.
        /// </summary>
        protected virtual void Draw(GameTime gameTime)
        {
            foreach (IGameComponent component in this.components.ToArray())
            {
                DrawableGameComponent drawable = component as DrawableGameComponent;
                if (drawable != null)
                {
                    drawable.Draw(gameTime);
                }
            }
        }

        private void StartUp()
        {
            if (this.started)
            {
                return;
            }
            this.started = true;
            if (this.GraphicsDeviceManager != null)
            {
                this.GraphicsDeviceManager.ApplyChanges();
            }
            this.Initialize();
        }

        /// <summary>
        /// Prints the screen, one line, when what this frame drew differs from the last line printed:
        /// "frame: item item*N ...".
        /// </summary>
        private void PrintScreen()
        {
            IList<string> drawn = SpriteBatch.Drawn;
            if (this.lastPrinted != null && this.lastPrinted.SequenceEqual(drawn))
            {
                return;
            }
            this.lastPrinted = new List<string>(drawn);

            StringBuilder line = new StringBuilder();
            line.Append(this.frameNumber).Append(':');
            int i = 0;
            while (i < drawn.Count)
            {
                int run = 1;
                while (i + run < drawn.Count && drawn[i + run] == drawn[i])
                {
                    run++;
                }
                line.Append(' ').Append(drawn[i]);
                if (run > 1)
                {
                    line.Append('*').Append(run);
                }
                i += run;
            }
            Console.Out.WriteLine(line.ToString());
        }

        private void RunFromRedirectedInput()
        {
            while (!this.exitRequested)
            {
                if (GamePad.QueuedFrames == 0)
                {
                    string input = Console.In.ReadLine();
                    if (input == null)
                    {
                        this.Exit();
                        break;
                    }
                    GamePad.Feed(input);
                    continue;
                }
                this.Tick();
            }
        }

        private void RunFromTerminal()
        {
            bool endOfInput = false;
            Thread reader = new Thread(() =>
            {
                string input;
                while ((input = Console.In.ReadLine()) != null)
                {
                    GamePad.Feed(input);
                }
                Volatile.Write(ref endOfInput, true);
            });
            reader.IsBackground = true;
            reader.Start();

            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan nextFrame = TimeSpan.Zero;
            while (!this.exitRequested)
            {
                if (Volatile.Read(ref endOfInput) && GamePad.QueuedFrames == 0)
                {
                    this.Exit();
                    break;
                }
                TimeSpan wait = nextFrame - clock.Elapsed;
                if (wait > TimeSpan.Zero)
                {
                    Thread.Sleep(wait);
                }
                else if (wait < -FrameTime)
                {
                    // Too far behind: drop the lag instead of racing to catch up.
                    nextFrame = clock.Elapsed;
                }
                nextFrame += FrameTime;
                this.Tick();
            }
        }
    }
}
