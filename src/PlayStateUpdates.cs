/*
 * Holds three scene-item modules for the play state. TutorialUpdate watches the ninja's height and
 * spawns two rows of fireballs as two thresholds are passed. PauseUpdate watches Start and
 * controller loss to pause or resume, and runs a main, options or volume menu on a pool of button
 * items laid out on an animated arc. It also follows the sign-in and marketplace screens it opens,
 * and rebuilds the main menu once the game is no longer in trial mode. AllLeaderboardsDraw renders
 * one leaderboard page from the title, names, scores and page index that its AllLeaderboardsUpdate
 * provides.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace NinjaGuardian
{
    /// <summary>
    /// Runs a three-step stage machine. Stage 0 and stage 1 each wait for the ninja to pass a
    /// height and then spawn one row of fireballs. Stage 2 has no branch, so the module does
    /// nothing more after the second row.
    /// </summary>
    public class TutorialUpdate : UpdateModule
    {
        /// <summary>
        /// Holds 0, 1 or 2, and only ever moves forward. Each stage's spawn therefore happens at
        /// most once.
        /// </summary>
        private int tutorialStage;

        public TutorialUpdate(SceneItem owner) : base(owner) 
        {
            tutorialStage = 0;
        }

        public override void Update(GameTime gameTime)
        {
            if (tutorialStage == 0)
            {
                // The stage is advanced before the spawn, so the row is created in this frame
                // only. If PositionY is already below -500 here, only this row spawns now, and
                // stage 1 spawns the second row on the next Update.
                if (Globals.Ninja.PositionY < -300)
                {
                    tutorialStage = 1;

                    // Creates ten fireballs at x = 0, 40, … 360 with y = -32. The local variable
                    // is reused only to set each new projectile's position.
                    SceneItem fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(0, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(40, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(80, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(120, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(160, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(200, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(240, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(280, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(320, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(360, -32);
                }
            }
            else if (tutorialStage == 1)
            {
                // Only checked after stage 0 has fired. The ninja must go 200 units further past
                // the first threshold, from below -300 to below -500.
                if (Globals.Ninja.PositionY < -500)
                {
                    tutorialStage = 2;

                    // Creates the same row as stage 0: ten fireballs at x = 0 to 360 in steps of
                    // 40, at y = -32.
                    SceneItem fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(0, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(40, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(80, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(120, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(160, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(200, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(240, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(280, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(320, -32);
                    fireball = ObjectFactory.CreateProjectile(ProjectileType.FireBall);
                    fireball.AbsoloutePosition = new Vector2(360, -32);
                }
            }
        }
    }

    /// <summary>
    /// Shares one pool of ten button items across every menu. The Setup methods set currentMenu,
    /// numberOfButtons and currentButton, and MoveUp, MoveDown, ChangeMenuMessage, ForwardPressed
    /// and PositionButtons all read those fields. A Setup call must therefore come before any
    /// navigation. In the Volume menu numberOfButtons is 0, so each method that takes a modulo
    /// returns early there.
    /// </summary>
    public class PauseUpdate : UpdateModule
    {
        /// <summary>
        /// This is the change in phase per Update. A move starts phase at ±1, so the arc slides for
        /// about 20 frames, and during that time no new navigation is read.
        /// </summary>
        private float transitionSpeed = .05f;

        public PauseUpdate(SceneItem owner) : base(owner) 
        {          
            // The selected button rests 250 units to the right of this centre. For example, -281 +
            // 250·cos 0 gives x = -31 at y = 388.
            menuCenter = new Vector2(-281, 388);
            buttonPadding = new Vector2(0, 78);
            // Must run before the button loop below, because each pooled button starts with
            // topLevelButtons[0] as its sprite.
            LoadTopLevelButtons();
            // The three option textures are listed twice, giving six entries. ChangeMenuMessage
            // and ForwardPressed treat index i and i+3 alike, and the extra copies give
            // PositionButtons' seven arc slots more distinct items to fill.
            optionsMenuButtons = new Texture2D[]{ Globals.Content.Load<Texture2D>("Textures//btn_music"),
                                                  Globals.Content.Load<Texture2D>("Textures//btn_sound"),
                                                  Globals.Content.Load<Texture2D>("Textures//btn_vibrate"),
                                                  Globals.Content.Load<Texture2D>("Textures//btn_music"), 
                                                  Globals.Content.Load<Texture2D>("Textures//btn_sound"),
                                                  Globals.Content.Load<Texture2D>("Textures//btn_vibrate")};
            numberOfOptionsButtons = optionsMenuButtons.Length;

            // Every menu's button count must stay within this pool; the trial-mode main menu uses
            // 8 of the 10.
            buttons = new SceneItem[10]; //The maximum number of buttons for a menu (not neccessarily for the pause screen but a limit all the same)
            for (int i = 0; i < 10; i++)
            {
                // Starts parked at (-1000,-1000) until a Setup call assigns a sprite and position.
                buttons[i] = new SceneItem(owner.Game, new Vector2(-1000, -1000));
                buttons[i].AttachModule(new ButtonDraw(
                                        buttons[i],
                                        topLevelButtons[0]));
                buttons[i].DrawModule.Depth = .11f;
                owner.AddChild(buttons[i]);
            }

            volumeSlider = new SceneItem(owner.Game, new Vector2(-1000, -1000));
            volumeSlider.AttachModule(new VolumeSliderUpdate(volumeSlider));
            volumeSlider.AttachModule(new VolumeSliderDraw(
                                      volumeSlider,
                                      Globals.Content.Load<Texture2D>("Textures\\vol_slider_bkg"),
                                      Globals.Content.Load<Texture2D>("Textures\\vol_slider")));
            // The origin y of 36 puts the slider's vertical reference 36 pixels down the sprite.
            // Placing it at y = 388 then lines it up with the arc centre row.
            volumeSlider.DrawModule.SpriteOrigin = new Vector2(0, 36);
            volumeSlider.DrawModule.Depth = .11f;
            // The slider is neither updated nor drawn until SetupVolumeMenu turns both flags on.
            volumeSlider.UpdateSceneItem = false;
            volumeSlider.DrawSceneItem = false;
            owner.AddChild(volumeSlider);
        }

        /// <summary>
        /// Loads the main menu into the pool and highlights the first button with frame 1. Slots
        /// past numberOfButtons are parked at (1000,1000). The column positions set here are
        /// overwritten at once by PositionButtons, which lays the buttons on the arc.
        /// </summary>
        private void SetupTopLevelMenu()
        {
            currentMenu = MenuType.Main;
            currentButton = 0;
            numberOfButtons = numberOfTopLevelButtons;

            int i = 0;
            //Assuming number of buttons is < buttons.Length...
            for (i = 0; i < numberOfButtons; i++)
            {
                buttons[i].DrawModule.Sprite = topLevelButtons[i];
                buttons[i].Position = menuCenter + buttonPadding * i;
                if (i == 0)
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 1;
                else
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 0;
            }

            // Continues from the first unused index, moving every leftover pooled button off the
            // menu.
            for (; i < buttons.Length; i++)
            {
                buttons[i].Position = new Vector2(1000, 1000);
            }
            // Only moves the slider. Its draw and update flags are switched off by the callers
            // that leave the Volume menu.
            volumeSlider.Position = new Vector2(1000, 1000);

            ChangeMenuMessage();
            PositionButtons();
        }

        /// <summary>
        /// Works like SetupTopLevelMenu but fills the pool from the six option textures.
        /// ForwardPressed and BackwardPressed call it to enter Options, including on the way back
        /// from Volume.
        /// </summary>
        private void SetupOptionsMenu()
        {           
            currentMenu = MenuType.Options;
            currentButton = 0;
            numberOfButtons = numberOfOptionsButtons;

            int i = 0;
            //Assuming number of buttons is < buttons.Length...
            for (i = 0; i < numberOfButtons; i++)
            {
                buttons[i].DrawModule.Sprite = optionsMenuButtons[i];
                buttons[i].Position = menuCenter + buttonPadding * i;
                if (i == 0)
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 1;
                else
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 0;
            }

            for (; i < buttons.Length; i++)
            {
                buttons[i].Position = new Vector2(1000, 1000);
            }
            volumeSlider.Position = new Vector2(1000, 1000);

            ChangeMenuMessage();
            PositionButtons();
        }

        /// <summary>
        /// Parks every button and shows the slider where the selected button would sit at (-31,
        /// 388). It sets numberOfButtons to 0, which is why MoveUp, MoveDown and PositionButtons
        /// return early in this menu. It does not call ChangeMenuMessage.
        /// </summary>
        private void SetupVolumeMenu()
        {
            currentMenu = MenuType.Volume;
            currentButton = 0;
            numberOfButtons = 0;

            foreach (SceneItem b in buttons)
            {
                b.Position = new Vector2(1000, 1000);
            }
            volumeSlider.DrawSceneItem = true;
            volumeSlider.UpdateSceneItem = true;

            volumeSlider.Position = new Vector2(-31 , 388);
        }

        /// <summary>
        /// Moves the selection one step back, wrapping from 0 to numberOfButtons-1. Buttons in
        /// frame 2 are skipped, and a button already in frame 2 keeps that frame when left. For
        /// example, with 6 buttons, index 0 becomes 5.
        /// </summary>
        private void MoveUp()
        {
            if (currentMenu == MenuType.Volume)
                return;

            if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame != 2)
                ((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame = 0;
            do
            {
                currentButton--;
                if (currentButton < 0)
                    currentButton = numberOfButtons - 1;
            } while (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame == 2);
            ((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame = 1;
            Globals.Audio.PlaySoundEffect("snd_click");
            ChangeMenuMessage();

            // Starting phase at -1 keeps every button at its old angle in the first frame.
            // PositionButtons uses 12·(i+phase) degrees, and after the index drops by one, i+phase
            // equals the old i. Phase then rises to 0 and the arc slides into place.
            transitionDirection = 1;
            phase = -1;
        }

        /// <summary>
        /// Steps forward with modulo wrap, so with 6 buttons index 5 becomes 0. As in MoveUp,
        /// frame-2 buttons are skipped.
        /// </summary>
        private void MoveDown()
        {
            if (currentMenu == MenuType.Volume)
                return;

            if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame != 2)
                ((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame = 0;
            do
            {
                currentButton = (currentButton + 1) % numberOfButtons;
            } while (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame == 2);
            ((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame = 1;
            Globals.Audio.PlaySoundEffect("snd_click");
            ChangeMenuMessage();

            // This mirrors MoveUp: phase starts at +1 and falls to 0, so the arc slides the other
            // way from the old layout.
            transitionDirection = -1;
            phase = 1;
        }

        /// <summary>
        /// Maps the current menu and index to the text shown through ObjectFactory. Trial mode has
        /// four entries repeated over 8 buttons, and the full game has three repeated over 6. The
        /// Volume menu has no case, so it shows DisplayText.None.
        /// </summary>
        private void ChangeMenuMessage()
        {
            DisplayText text = DisplayText.None;
            switch (currentMenu)
            {
                case MenuType.Main:
                    if (Guide.IsTrialMode)
                        switch (currentButton)
                        {
                            case 0:
                            case 4:
                                text = DisplayText.Resume;
                                break;
                            case 1:
                            case 5:
                                text = DisplayText.Options;
                                break;
                            case 2:
                            case 6:
                                text = DisplayText.PurchaseMenu;
                                break;
                            case 3:
                            case 7:
                                text = DisplayText.MainMenu;
                                break;
                        }
                    else
                        switch (currentButton)
                        {
                            case 0:
                            case 3:
                                text = DisplayText.Resume;
                                break;
                            case 1:
                            case 4:
                                text = DisplayText.Options;
                                break;
                            case 2:
                            case 5:
                                text = DisplayText.MainMenu;
                                break;
                        }
                    break;
                case MenuType.Options:
                    switch (currentButton)
                    {
                        case 0:
                        case 3:
                            text = DisplayText.Music;
                            break;
                        case 1:
                        case 4:
                            text = DisplayText.Sound;
                            break;
                        case 2:
                        case 5:
                            text = DisplayText.Vibrate;
                            break;
                    }
                    break;
            }
            ObjectFactory.ShowMessage(text);
        }

        /// <summary>
        /// Handles a fresh press of A according to the current menu and index. Index i and i+3 act
        /// alike, or i and i+4 in the trial main menu. The Volume case only returns to the Options
        /// menu.
        /// </summary>
        private void ForwardPressed()
        {
            switch (currentMenu)
            {
                case MenuType.Main:
                    if (Guide.IsTrialMode)
                        switch (currentButton)
                        {
                            case 0:
                            case 4:
                                owner.DrawSceneItem = false;
                                StateService.TransitionState(GameState.InRoom);
                                Globals.Audio.PlaySoundEffect("snd_click");
                                ObjectFactory.ShowMessage(DisplayText.None);
                                break;
                            case 1:
                            case 5:
                                SetupOptionsMenu();
                                Globals.Audio.PlaySoundEffect("snd_click");
                                break;
                            case 2:
                            case 6:
                                // Opens nothing unless the guide is closed and the game is active.
                                // In either case the click still plays.
                                if (!Guide.IsVisible && Globals.Game.IsActive)
                                    if (Globals.Input.ControllingPlayerSignedIn)
                                    {
                                        try
                                        {
                                            // Any exception from opening the marketplace is
                                            // swallowed, and purchaseShown then stays false.
                                            Guide.ShowMarketplace(Globals.Input.ControllingPlayerIndex);
                                            purchaseShown = true;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    else
                                    {
                                        // Opens the sign-in guide with one pane, limited to online
                                        // profiles. Update checks signInShown once the guide
                                        // closes, and opens the marketplace if the player did sign
                                        // in.
                                        Guide.ShowSignIn(1, true);
                                        signInShown = true;
                                    }
                                Globals.Audio.PlaySoundEffect("snd_click");
                                break;
                            case 3:
                            case 7:
                                StateService.TransitionRoom(Room.MainMenu);
                                break;
                        }
                    else
                        switch (currentButton)
                        {
                            case 0:
                            case 3:
                                owner.DrawSceneItem = false;
                                StateService.TransitionState(GameState.InRoom);
                                Globals.Audio.PlaySoundEffect("snd_click");
                                ObjectFactory.ShowMessage(DisplayText.None);
                                break;
                            case 1:
                            case 4:
                                SetupOptionsMenu();
                                Globals.Audio.PlaySoundEffect("snd_click");
                                break;
                            case 2:
                            case 5:
                                StateService.TransitionRoom(Room.MainMenu);
                                break;
                        }
                    break;
                case MenuType.Options:
                    switch (currentButton)
                    {
                        case 0:
                        case 3:
                            SetupVolumeMenu();
                            ((VolumeSliderDraw)volumeSlider.DrawModule).VolumeType = VolumeType.Music;
                            break;
                        case 1:
                        case 4:
                            SetupVolumeMenu();
                            ((VolumeSliderDraw)volumeSlider.DrawModule).VolumeType = VolumeType.Sound;
                            break;
                        case 2:
                        case 5:
                            // Flips the global setting. When it turns on, a short 0.25-strength
                            // vibration gives feedback, and ChangeMenuMessage refreshes the shown
                            // text.
                            Globals.VibrateController = !Globals.VibrateController;
                            if (Globals.VibrateController)
                                Globals.Input.VibrateController(0, .25f, .25f);
                            ChangeMenuMessage();
                            break;
                    }
                    // Plays for all three options choices, after each case's own work.
                    Globals.Audio.PlaySoundEffect("snd_click");
                    break;
                case MenuType.Volume:
                    SetupOptionsMenu();
                    // The slider is switched off only after SetupOptionsMenu has moved it back off
                    // screen.
                    volumeSlider.DrawSceneItem = false;
                    volumeSlider.UpdateSceneItem = false;
                    Globals.Audio.PlaySoundEffect("snd_click");
                    break;
            }
        }

        /// <summary>
        /// Handles a fresh press of B. Options goes back to the main menu and Volume goes back to
        /// Options, both with a click. From the main menu it resumes the game, with no click.
        /// </summary>
        private void BackwardPressed()
        {
            if (currentMenu == MenuType.Options)
            {
                SetupTopLevelMenu();
                Globals.Audio.PlaySoundEffect("snd_click");
            }
            else if (currentMenu == MenuType.Main)
            {
                UnpauseGame();
            }
            else if (currentMenu == MenuType.Volume)
            {
                SetupOptionsMenu();
                volumeSlider.DrawSceneItem = false;
                volumeSlider.UpdateSceneItem = false;
                Globals.Audio.PlaySoundEffect("snd_click");
            }
        }

        /// <summary>
        /// Lays out up to seven slots, at offsets -3 to 3 around currentButton, on an ellipse with
        /// a 250 x-radius and 300 y-radius. Each slot is at angle 12·(i+phase) degrees, with scale
        /// and alpha of max(1-|i+phase|/3, 0). At phase 0, offset 1 sits at about (-36.5, 450.4)
        /// with scale 0.67 and alpha 170. Offsets ±3 get scale 0.
        /// </summary>
        private void PositionButtons()
        {
            if (currentMenu == MenuType.Volume)
                return;

            for (int i = 0; i < numberOfButtons; i++)
            {
                // Every active button first goes to y = -300. Any button that none of the seven
                // slots reaches stays there.
                buttons[i].PositionY = -300;
            }

            for (int i = -3; i <= 3; i++)
            {
                // Adding numberOfButtons twice keeps the value non-negative before the modulo. For
                // example, with 6 buttons and current 0, offset -3 gives (0-3+12)%6 = 3. When
                // offsets share a button, the later offset's layout wins.
                int pos = (currentButton + i + numberOfButtons + numberOfButtons) % numberOfButtons;
                float progress = Math.Abs(i + phase);
                float angle = MathHelper.ToRadians((-i - phase) * -12);
                buttons[pos].PositionX = menuCenter.X + 250 * (float)Math.Cos(angle);
                buttons[pos].PositionY = menuCenter.Y + 300 * (float)Math.Sin(angle);
                ((ButtonDraw)buttons[pos].DrawModule).Scale = Vector2.One * Math.Max(1 - progress / 3, 0);
                ((ButtonDraw)buttons[pos].DrawModule).Alpha = (byte)(255 * Math.Max(1 - progress / 3, 0));
            }
        }

        //Broke this off so that it can be called if the controller gets disconnected during play (to pause the game).
        private void PauseGame()
        {
            // Shows the overlay, enters the Paused state and resets the main menu so the first
            // button is selected.
            owner.DrawSceneItem = true;
            StateService.TransitionState(GameState.Paused);
            SetupTopLevelMenu();            
        }

        private void UnpauseGame()
        {
            // Hides the overlay, returns to InRoom and clears the menu message. It leaves the menu
            // fields as they are, and the next PauseGame resets them.
            owner.DrawSceneItem = false;
            StateService.TransitionState(GameState.InRoom);
            ObjectFactory.ShowMessage(DisplayText.None);
        }

        //Broken out so that it can be called when Guide.ShowMarketplace() returns (assuming the user actually made a purchase).
        private void LoadTopLevelButtons()
        {            
            // Picks the main-menu set from the trial flag at call time: 8 textures with a purchase
            // entry in trial, otherwise 6. Live buttons only show the new set after
            // SetupTopLevelMenu runs.
            if (Guide.IsTrialMode)
            {
                topLevelButtons = new Texture2D[]{ Globals.Content.Load<Texture2D>("Textures//btn_resume"),
                                                   Globals.Content.Load<Texture2D>("Textures//btn_options"),
                                                   Globals.Content.Load<Texture2D>("Textures//btn_purchase"),
                                                   Globals.Content.Load<Texture2D>("Textures//btn_main_menu"), 
                                                   Globals.Content.Load<Texture2D>("Textures//btn_resume"),
                                                   Globals.Content.Load<Texture2D>("Textures//btn_options"),
                                                   Globals.Content.Load<Texture2D>("Textures//btn_purchase"), 
                                                   Globals.Content.Load<Texture2D>("Textures//btn_main_menu")};
            }
            else
            {
                topLevelButtons = new Texture2D[]{ Globals.Content.Load<Texture2D>("Textures//btn_resume"),
                                                   Globals.Content.Load<Texture2D>("Textures//btn_options"), 
                                                   Globals.Content.Load<Texture2D>("Textures//btn_main_menu"), 
                                                   Globals.Content.Load<Texture2D>("Textures//btn_resume"),
                                                   Globals.Content.Load<Texture2D>("Textures//btn_options"), 
                                                   Globals.Content.Load<Texture2D>("Textures//btn_main_menu")};
            }
            numberOfTopLevelButtons = topLevelButtons.Length;
        }

        /// <summary>
        /// The guide monitoring runs on every Update, paused or not. Outside the pause, a Start
        /// press or loss of the controlling controller pauses the game and ends the frame. While
        /// paused, it handles Start, navigation, A/B and the arc animation, in that order.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            #region Monitoring purchase/sign-in screens
            // Acts only once the guide has closed and the game is active again. Otherwise both
            // flags stay set and are checked again on later frames.
            if (!Guide.IsVisible && Globals.Game.IsActive)
            {
                if (signInShown)
                {
                    if (Globals.Input.ControllingPlayerSignedIn) //The player has chosen to sign in.
                        try
                        {
                            Guide.ShowMarketplace(Globals.Input.ControllingPlayerIndex);
                            purchaseShown = true;
                        }
                        catch
                        { }
                    // Cleared whether or not the player signed in, so a declined sign-in ends the
                    // flow.
                    signInShown = false;
                }
                else if (purchaseShown)
                {
                    // Once the trial flag has cleared, the main menu is rebuilt without its
                    // purchase button. Either way purchaseShown is cleared.
                    if (!Guide.IsTrialMode)
                    {
                        //We definitely purchased.
                        LoadTopLevelButtons();
                        SetupTopLevelMenu();
                    }
                    purchaseShown = false;
                }
            }
            #endregion

            // Each button check pairs CurrentIsDown with PrevIsUp, so a held button triggers only
            // once per press.
            if (StateService.CurrentGameState != GameState.Paused)
            {
                //If we're not paused, check for pause
                if (Globals.Input.CurrentIsDown(Buttons.Start) &&
                    Globals.Input.PrevIsUp(Buttons.Start))
                { PauseGame(); return; }
                else if (!Globals.Input.ControllingPlayerConnected)
                { PauseGame(); return; }
            }
            else
            {
                //If we're paused, check for unpause
                if (Globals.Input.CurrentIsDown(Buttons.Start) &&
                    Globals.Input.PrevIsUp(Buttons.Start))
                { UnpauseGame(); }

                // Navigation is read only while no transition is running. The stick and d-pad have
                // no PrevIsUp check, so holding one repeats a move each time a transition ends.
                if (transitionDirection == 0)
                {
                    // The stick needs at least half deflection. Downward, at or below -0.5, takes
                    // priority over upward, then the d-pad is read.
                    if (Globals.Input.CurrentThumbPosition(Thumbstick.Left).Y <= -.5)
                    { MoveDown(); }
                    else if (Globals.Input.CurrentThumbPosition(Thumbstick.Left).Y > .5f)
                    { MoveUp(); }
                    else if (Globals.Input.CurrentIsDown(Buttons.DPadDown))
                    { MoveDown(); }
                    else if (Globals.Input.CurrentIsDown(Buttons.DPadUp))
                    { MoveUp(); }
                }
                if (Globals.Input.CurrentIsDown(Buttons.A) &&
                            Globals.Input.PrevIsUp(Buttons.A))
                { ForwardPressed(); }
                else if (Globals.Input.CurrentIsDown(Buttons.B) &&
                         Globals.Input.PrevIsUp(Buttons.B))
                { BackwardPressed(); }


                // Moves phase toward 0 by transitionSpeed each frame. For example, after MoveDown
                // it falls from 1 in steps of 0.05. As soon as it passes 0 it is clamped to 0 and
                // transitionDirection returns to 0, which re-enables navigation. PositionButtons
                // is called again each frame while this runs.
                if (transitionDirection != 0)
                {
                    phase += transitionSpeed * transitionDirection;
                    if (transitionDirection == -1 && phase < 0)
                    {
                        transitionDirection = 0;
                        phase = 0;
                    }
                    if (transitionDirection == 1 && phase > 0)
                    {
                        transitionDirection = 0;
                        phase = 0;
                    }
                    PositionButtons();
                }
            }
        }

        /// <summary>
        /// menuCenter is the centre of the arc ellipse. buttonPadding is only used for the column
        /// layout in the Setup methods, which PositionButtons overwrites.
        /// </summary>
        private Vector2 menuCenter, buttonPadding;

        private SceneItem[] buttons;
        /// <summary>
        /// numberOfButtons is the count of pool slots in use for the current menu. currentButton
        /// indexes into those slots.
        /// </summary>
        private int numberOfButtons, currentButton;
        private Texture2D[] topLevelButtons = null, optionsMenuButtons = null;
        private int numberOfTopLevelButtons;
        private int numberOfOptionsButtons;

        private MenuType currentMenu;

        /// <summary>
        /// phase is the arc offset in slots, within [-1, 1], and it is 0 at rest.
        /// </summary>
        float phase;
        /// <summary>
        /// transitionDirection is -1, 0 or +1 and gives the sign of phase's change. At 0 the menu
        /// is idle and accepts navigation.
        /// </summary>
        int transitionDirection;

        /// <summary>
        /// purchaseShown and signInShown record which guide screen this class opened, so Update can
        /// react when that screen closes.
        /// </summary>
        private bool purchaseShown = false;
        private bool signInShown = false;
        private SceneItem volumeSlider = null;
    }

    #region Leaderboard Drawing Class
        /// <summary>
        /// Draws the background at the screen origin and the current title split into two centred
        /// lines. It then draws ten numbered name rows beside ten scores, and a centred "page /
        /// total" indicator between two arrows. All text comes from the update object each frame.
        /// The title must contain a colon: the first line is the text before it, and the second
        /// starts two characters after it.
        /// </summary>
        public class AllLeaderboardsDraw : DrawModule
    {
        public AllLeaderboardsDraw(SceneItem owner, Texture2D sprite, Texture2D arrow, SpriteFont font, Color color, AllLeaderboardsUpdate update)
            : base(owner,sprite)
        {
            this.font = font;
            this.color = color;
            this.update = update;
            this.arrow = arrow;
        }

        public override void Draw(GameTime gameTime)
        {
            Globals.SpriteBatch.Draw(sprite, Vector2.Zero, null, blendColorAlpha,
                            0, Vector2.Zero, Vector2.One, SpriteEffects.None, depth);

            //Draw the title of the current leaderboard.
            int dividerPos = update.GetTitle().IndexOf(':');
            // Subtracting half the measured width centres the text on x = 200. For example, a
            // width of 120 puts the text at x = 140.
            offset = new Vector2(200, 10);
            offset.X -= font.MeasureString(update.GetTitle().Substring(0,dividerPos)).X * 0.5f;

            Globals.SpriteBatch.DrawString(font, update.GetTitle().Substring(0,dividerPos), offset, color, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);

            offset = new Vector2(200, 63);
            // The second line skips the colon and the character after it. For example, in "Ab: Cd"
            // the colon is at 2, so the line starts at index 4, giving "Cd".
            offset.X -= font.MeasureString(update.GetTitle().Substring(dividerPos + 2, update.GetTitle().Length - (dividerPos + 2))).X * 0.5f;

            Globals.SpriteBatch.DrawString(font, update.GetTitle().Substring(dividerPos + 2, update.GetTitle().Length - (dividerPos + 2)), offset, color, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);

            // Offset.Y is increased before each draw, so the rows sit at y = 116, 166 … 566. Ranks
            // are at x = 20 and names at x = 60.
            offset = new Vector2(20, 66);
            for (int i = 0; i < 10; i++)
            {
                offset.Y += 50;
                Globals.SpriteBatch.DrawString(font, (i + 1).ToString() +". ", offset, color, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);
                Globals.SpriteBatch.DrawString(font, update.GetName(i), new Vector2(offset.X + 40, offset.Y), color, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);
            }

            // Scores are drawn in a second column at x = 160, starting at y = 112, four pixels
            // above the name rows.
            offset = new Vector2(160, 62);
            for (int i = 0; i < 10; i++)
            {
                offset.Y += 50;                
                Globals.SpriteBatch.DrawString(font, update.GetScore(i), offset, color, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);
            }

            //Draw the page numbers
            offset = new Vector2(200, 612);
            // The total page count is taken as one more than the integer value of
            // Leaderboard.EndlessPirates, and the current page is the current leaderboard's value
            // plus one.
            offset.X -= font.MeasureString((((int)update.GetLeaderboard() + 1).ToString() + " / " + ((int)Leaderboard.EndlessPirates + 1).ToString())).X * 0.5f;

            Globals.SpriteBatch.DrawString(font, (
                ((int)update.GetLeaderboard() + 1).ToString() + " / " + ((int)Leaderboard.EndlessPirates + 1).ToString()),
                offset, color, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);

            // The right arrow is at x = 260 and a horizontally flipped copy is at x = 110. Both
            // are drawn just below the background's layer depth.
            Globals.SpriteBatch.Draw(arrow, new Vector2(260, 635), null, Color.White,
                            0, Vector2.Zero, 1f, SpriteEffects.None, depth-.01f);
            Globals.SpriteBatch.Draw(arrow, new Vector2(110, 635), null, Color.White,
                0, Vector2.Zero, 1f, SpriteEffects.FlipHorizontally, depth - .01f);
        }

        private AllLeaderboardsUpdate update;

        private SpriteFont font;
        private Color color;
        private Vector2 offset;

        private Texture2D arrow;
    }
        #endregion
}
