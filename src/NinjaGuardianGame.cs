using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class NinjaGuardianGame : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        InputHandler input;
        FpsCounter fps;
        GamerServicesComponent gamerServices;
        AudioService audio;

        RenderTarget2D effectRenderTarget;
        Effect paperEffect;
        Texture2D paperTexture;
        Vector2 postprocessDrawPos;
        Texture2D postProcessTexture;
        bool usePostprocess;
        float paperRepeat = 2.8f;

        public NinjaGuardianGame()
        {
            Content.RootDirectory = "Content";

            // services
            audio = new AudioService(this);
            // Components with equal UpdateOrder update in the order they are added: audio, then
            // gamer services, then input.
            Components.Add(audio);

            gamerServices = new GamerServicesComponent(this);
            Components.Add(gamerServices);

            input = new InputHandler(this);
            Components.Add(input);

            // Globals are filled here, before any content loads, because LoadContent and scene
            // objects reach the game, audio, content and input through them.
            Globals.Game = this;
            Globals.Audio = audio;
            Globals.Content = new ContentService();
            Globals.Input = input;
            
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferHeight = Globals.SCREEN_HEIGHT;
            graphics.PreferredBackBufferWidth = Globals.SCREEN_WIDTH;
            graphics.SynchronizeWithVerticalRetrace = true;
            graphics.IsFullScreen = true;
            IsFixedTimeStep = true;
            graphics.ApplyChanges();
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            Guide.NotificationPosition = NotificationPosition.TopLeft;

            Globals.SpriteBatch = spriteBatch;
            audio.LoadContent();
            Globals.Content.LoadAllContent();
            IsMouseVisible = true;
            fps = new FpsCounter(this);
            Globals.SpriteBatch = spriteBatch;
            SceneItem.UiRoot = new SceneItem(Globals.Game, Vector2.Zero, 0f);
            SceneItem.Root = ObjectFactory.CreateInitialRoom();
            
            ObjectFactory.ShowMessage(DisplayText.None);
            paperEffect = Content.Load<Effect>("Shader//PaperEffect");
            paperTexture = Content.Load<Texture2D>("Textures//pattern");
            // Must come after the device and SpriteBatch exist and before the first Draw, which
            // needs effectRenderTarget.
            SetupFullscreenPostprocess();
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Each root is nulled after disposal, so a second unload skips it instead of disposing
            // it again.
            if (SceneItem.Root != null)
            {
                SceneItem.Root.Dispose();
                SceneItem.Root = null;
            }
            if (SceneItem.UiRoot != null)
            {
                SceneItem.UiRoot.Dispose();
                SceneItem.UiRoot = null;
            }
            
            Globals.Content.Dispose();
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Components, input included, update first so StateService sees this frame's input.
            // Game state does not advance while the window lacks focus.
            base.Update(gameTime);
            if (this.IsActive)
            {
                StateService.Update(gameTime);
            }
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // The scene is re-rendered into effectRenderTarget only while not paused, focused and
            // not told to keep the target. Otherwise the texture from the last rendered frame is
            // drawn again, so the scene stays frozen behind whatever is drawn on top.
            if (StateService.CurrentGameState != GameState.Paused && IsActive && !Globals.KeepRenderTarget)
            {
                GraphicsDevice.SetRenderTarget(0, effectRenderTarget);
                GraphicsDevice.Clear(Color.CornflowerBlue);
                if (SceneItem.Root != null)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.BackToFront, SaveStateMode.None);
                    SceneItem.Root.Draw(gameTime);
                    spriteBatch.End();
                }
            }
            // The render target must be unbound before ApplyPostprocess calls GetTexture on it.
            // The back buffer is cleared because the scene texture may cover only part of it, as
            // with the 400-pixel sliver setups.
            GraphicsDevice.SetRenderTarget(0, null);
            GraphicsDevice.Clear(Color.CornflowerBlue);
            ApplyPostprocess();
            // UI, message text and state overlays are drawn after the post-process pass, straight
            // to the back buffer, so the paper effect never touches them.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.BackToFront, SaveStateMode.None);
            SceneItem.UiRoot.Draw(gameTime);
            Globals.MessageText.Draw(gameTime);
            StateService.Draw(gameTime);

            spriteBatch.End();
            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws the captured scene to the back buffer at postprocessDrawPos. Blend mode None makes
        /// the scene texture replace what lies beneath it. The effect wraps the draw only when
        /// usePostprocess is set, but its parameters are assigned in either case.
        /// </summary>
        void ApplyPostprocess()
        {
            postProcessTexture = effectRenderTarget.GetTexture();
            paperEffect.Parameters["SceneTexture"].SetValue(postProcessTexture);
            paperEffect.Parameters["PaperTexture"].SetValue(paperTexture);
            paperEffect.Parameters["PaperRepeat"].SetValue(paperRepeat);
            paperEffect.CurrentTechnique = paperEffect.Techniques["paper"];
            spriteBatch.Begin(SpriteBlendMode.None, SpriteSortMode.Deferred, SaveStateMode.None);
            if (usePostprocess)
            {
                paperEffect.Begin();
                paperEffect.CurrentTechnique.Passes[0].Begin();
            }
            spriteBatch.Draw(postProcessTexture, postprocessDrawPos, Color.White);
            if (usePostprocess)
            {
                paperEffect.CurrentTechnique.Passes[0].End();
                paperEffect.End();
            }
            spriteBatch.End();
        }

        /// <summary>
        /// Draw reads effectRenderTarget every frame, so one of these four setups must run before
        /// the first Draw. Each sizes the target from the current back buffer, and calling one
        /// again replaces the target.
        /// </summary>
        public void SetupFullscreenPostprocess()
        {
            // Set up a RenderTarget2D to draw to which the size as the full-screen
            PresentationParameters pp = graphics.GraphicsDevice.PresentationParameters;
            effectRenderTarget = new RenderTarget2D(
                graphics.GraphicsDevice,
                pp.BackBufferWidth,
                pp.BackBufferHeight,
                1,
                pp.BackBufferFormat,
                pp.MultiSampleType,
                pp.MultiSampleQuality);

            // Draw at the top-left corner of the screen (0,0)
            postprocessDrawPos = Vector2.Zero;

            usePostprocess = true;
        }

        public void SetupPartialscreenPostprocess()
        {
            // Set up a RenderTarget2D to draw to as a 400 pixel wide sliver of the screen
            PresentationParameters pp = graphics.GraphicsDevice.PresentationParameters;
            int sliverSize = 400;
            effectRenderTarget = new RenderTarget2D(
                graphics.GraphicsDevice,
                sliverSize,
                pp.BackBufferHeight,
                1,
                pp.BackBufferFormat,
                pp.MultiSampleType,
                pp.MultiSampleQuality);

            // Draw at the middle of the screen (440,0)
            postprocessDrawPos = new Vector2(440, 0);

            usePostprocess = true;
        }

        public void SetupFullscreenNoPostprocess()
        {
            // Set up a RenderTarget2D to draw to which the size as the full-screen
            PresentationParameters pp = graphics.GraphicsDevice.PresentationParameters;
            effectRenderTarget = new RenderTarget2D(
                graphics.GraphicsDevice,
                pp.BackBufferWidth,
                pp.BackBufferHeight,
                1,
                pp.BackBufferFormat,
                pp.MultiSampleType,
                pp.MultiSampleQuality);

            // Draw at the top-left corner of the screen (0,0)
            postprocessDrawPos = Vector2.Zero;

            usePostprocess = false;
        }

        public void SetupPartialscreenNoPostprocess()
        {
            // Set up a RenderTarget2D to draw to as a 400 pixel wide sliver of the screen
            PresentationParameters pp = graphics.GraphicsDevice.PresentationParameters;
            int sliverSize = 400;
            effectRenderTarget = new RenderTarget2D(
                graphics.GraphicsDevice,
                sliverSize,
                pp.BackBufferHeight,
                1,
                pp.BackBufferFormat,
                pp.MultiSampleType,
                pp.MultiSampleQuality);

            // Draw at the middle of the screen (440,0)
            postprocessDrawPos = new Vector2(440, 0);

            usePostprocess = false;
        }
    }

}
