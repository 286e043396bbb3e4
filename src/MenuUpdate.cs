/*
 * Runs a carousel menu driven by a game controller. One pool of ten button items is reused by
 * every menu: each button-menu Setup method loads that menu's textures into the first slots, sets
 * each slot's frame and parks the rest. Each update, the left stick or D-pad calls MoveUp or
 * MoveDown, which change the focused index and start a slide. PositionButtons turns the slide's
 * phase into positions on an arc, plus scale and alpha, and a slide that lands on a frame-2 slot
 * keeps going. A and B presses go to ForwardPressed and BackwardPressed, which switch menus, start
 * a room transition or act in place. The volume menu hides every button and shows a separate
 * slider, and two Guide flags carry a trial purchase across the sign-in and marketplace screens.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    public class MenuUpdate : UpdateModule
    {
        /// <summary>
        /// Shared pool reused by every menu. Only the first numberOfButtons entries belong to the
        /// current menu, and the rest are parked away from the arc.
        /// </summary>
        private SceneItem[] buttons;
        /// <summary>
        /// Count of active slots in the current menu. It is zero in the volume menu, which is why
        /// MoveUp, MoveDown and PositionButtons return early there: they wrap indices with it.
        /// </summary>
        private int numberOfButtons;
        /// <summary>
        /// Index of the focused slot. Every Setup method resets it to 0, and MoveUp and MoveDown
        /// keep it within 0 to numberOfButtons - 1.
        /// </summary>
        private int currentButton;

        /// <summary>
        /// Texture lists, one per menu. Slot i takes entry i, so each list's length is also that
        /// menu's button count.
        /// </summary>
        private Texture2D[] mainMenuButtons;
        private Texture2D[] campaignMenuButtons;
        private Texture2D[] difficultyMenuButtons;
        private Texture2D[] levelMenuButtons;
        private Texture2D[] optionsMenuButtons;

        private int numberOfMainButtons;
        private int numberOfCampaignButtons;
        private int numberOfDifficultyButtons;
        private int numberOfLevelButtons;
        private int numberOfOptionsButtons;

        private Vector2 topButtonPosition;
        private Vector2 buttonPadding;

        /// <summary>
        /// The menu the pool currently shows. ChangeMenuMessage, ForwardPressed, BackwardPressed
        /// and PositionButtons all branch on it.
        /// </summary>
        private MenuType currentMenu;

        /// <summary>
        /// Slide offset measured in slots. MoveDown sets it to 1 and MoveUp to -1, and Update steps
        /// it toward 0, where the focused slot sits at the centre of the arc.
        /// </summary>
        private float phase;
        /// <summary>
        /// Holds -1, 0 or +1. It is nonzero while a slide runs, and stick or D-pad input is read
        /// only when it is 0.
        /// </summary>
        int transitionDirection;
        /// <summary>
        /// Phase change per update, so a one-slot slide takes about 20 updates (1 / 0.05).
        /// </summary>
        float transitionSpeed = 0.05f;

        /// <summary>
        /// Set once the marketplace has been shown, so that Update can check, after the Guide
        /// closes, whether the game has left trial mode.
        /// </summary>
        private bool purchaseShown;
        /// <summary>
        /// Set once the sign-in screen has been shown, so that Update can open the marketplace if a
        /// player signed in.
        /// </summary>
        private bool signInShown;

        /// <summary>
        /// A single slider item, shown only in the volume menu. SetupVolumeMenu switches its update
        /// and draw flags on, and whichever code leaves that menu switches them off.
        /// </summary>
        private SceneItem volumeSlider;

        /// <summary>
        /// Set in the campaign menu and read after a difficulty is picked, to choose which intro
        /// room to open.
        /// </summary>
        private bool demonCampaign;

        public MenuUpdate(SceneItem owner)
            : base(owner)
        {
            // Must run before the pool is built, because each pooled button is created with
            // mainMenuButtons[0] as its first sprite.
            LoadMainMenuButtons();
            campaignMenuButtons = new Texture2D[] { // (0) Samurai Warlord, (1) Demon Lord, (2) Samurai Warlord (Selected),
                Globals.Content.Load<Texture2D>("Textures//btn_samurai_warlord"),// (3) Demon Lord (Selected), (4) Samurai Warlord (Locked),
                Globals.Content.Load<Texture2D>("Textures//btn_demon_lord"),    // (5) Demon Lord (Locked)
                Globals.Content.Load<Texture2D>("Textures//btn_samurai_warlord"),
                Globals.Content.Load<Texture2D>("Textures//btn_demon_lord"),
                Globals.Content.Load<Texture2D>("Textures//btn_samurai_warlord"),
                Globals.Content.Load<Texture2D>("Textures//btn_demon_lord"),
            };
            numberOfCampaignButtons = campaignMenuButtons.Length;

            difficultyMenuButtons = new Texture2D[] { // (0) Ninja, (1) Ninja Assassin, (2) Ninja Master, (3) Screaming Ninja,
                Globals.Content.Load<Texture2D>("Textures//btn_ninja"),             // (4) Ninja Trainee, (5) Ninja (Selected), (6) Ninja Assassin (Selected), (7) Ninja Master (Selected), 
                Globals.Content.Load<Texture2D>("Textures//btn_ninja_assassin"),    // (8) Screaming Ninja (Selected), (9) Ninja Trainee (Selected)
                Globals.Content.Load<Texture2D>("Textures//btn_ninja_master"),      // (10) Ninja (Locked), (11) Ninja Assassin (Locked), (12) Ninja Master (Locked), (13) Screaming Ninja (Locked),
                Globals.Content.Load<Texture2D>("Textures//btn_screaming_ninja"),   // (14) Ninja Trainee (Locked)
                Globals.Content.Load<Texture2D>("Textures//btn_ninja_trainee"),
                Globals.Content.Load<Texture2D>("Textures//btn_ninja"),
                Globals.Content.Load<Texture2D>("Textures//btn_ninja_assassin"),
                Globals.Content.Load<Texture2D>("Textures//btn_ninja_master"),
                Globals.Content.Load<Texture2D>("Textures//btn_screaming_ninja"),
                Globals.Content.Load<Texture2D>("Textures//btn_ninja_trainee"),
            };
            numberOfDifficultyButtons = difficultyMenuButtons.Length;

            levelMenuButtons = new Texture2D[] { // (0) Ninja Cave, (1) Tree of Eternity, (2) Floating Palace, (3) Great Leap
                Globals.Content.Load<Texture2D>("Textures//btn_ninja_cave"),       // (4) Ascention, (5) Pirates
                Globals.Content.Load<Texture2D>("Textures//btn_tree_of_eternity"),
                Globals.Content.Load<Texture2D>("Textures//btn_floating_palace"),
                Globals.Content.Load<Texture2D>("Textures//btn_great_leap"),
                Globals.Content.Load<Texture2D>("Textures//btn_ascension"),
                Globals.Content.Load<Texture2D>("Textures//btn_pirates"),
            };
            numberOfLevelButtons = levelMenuButtons.Length;
            
            optionsMenuButtons = new Texture2D[] { // (0) Music, (1) Sound, (2) Vibrate, (3) Controls, 
                Globals.Content.Load<Texture2D>("Textures//btn_music"),            // (4) Music (Selected), (5) Sound (Selected), (6) Vibrate (Selected), (7) Controls (Selected)
                Globals.Content.Load<Texture2D>("Textures//btn_sound"),
                Globals.Content.Load<Texture2D>("Textures//btn_vibrate"),
                Globals.Content.Load<Texture2D>("Textures//btn_controls"),
                Globals.Content.Load<Texture2D>("Textures//btn_music"),
                Globals.Content.Load<Texture2D>("Textures//btn_sound"),
                Globals.Content.Load<Texture2D>("Textures//btn_vibrate"),
                Globals.Content.Load<Texture2D>("Textures//btn_controls"),
            };
            numberOfOptionsButtons = optionsMenuButtons.Length;
            

            // The arc centre in PositionButtons is X = -231 + 250 * cos 0 = 19, Y = 550, which is
            // also where SetupVolumeMenu puts the slider.
            topButtonPosition = new Vector2(-231, 550);
            // Setup methods first place slot i at topButtonPosition + (0, 78) * i, for example
            // slot 2 at (-231, 706). PositionButtons then rewrites every active slot's Y, so only
            // X = -231 survives, and only for slots the arc does not reach.
            buttonPadding = new Vector2(0, 78);

            // Ten slots cover the largest menu, the difficulty list of ten textures. Every menu's
            // list must fit in this pool.
            const int maxButtons = 10;
            buttons = new SceneItem[maxButtons];
            for (int i = 0; i < maxButtons; i++)
            {
                // Pooled buttons start at (-1000, -1000) and each gets a ButtonDraw, so that later
                // code can cast DrawModule to ButtonDraw to set frame, scale and alpha.
                buttons[i] = new SceneItem(owner.Game, new Vector2(-1000, -1000));
                buttons[i].AttachModule(new ButtonDraw(buttons[i], mainMenuButtons[0]));
                buttons[i].DrawModule.Depth = 0.11f;
                owner.AddChild(buttons[i]);
            }

            // The slider is built with its update and draw flags off. It must exist before
            // SetupMainMenu runs, because every button-menu Setup method writes
            // volumeSlider.Position.
            volumeSlider = new SceneItem(owner.Game, new Vector2(-1000, -1000));
            volumeSlider.AttachModule(new VolumeSliderUpdate(volumeSlider));
            volumeSlider.AttachModule(new VolumeSliderDraw(volumeSlider, Globals.Content.Load<Texture2D>("Textures\\vol_slider_bkg"), Globals.Content.Load<Texture2D>("Textures\\vol_slider")));
            volumeSlider.DrawModule.SpriteOrigin = new Vector2(0, 36);
            volumeSlider.DrawModule.Depth = 0.11f;
            volumeSlider.UpdateSceneItem = false;
            volumeSlider.DrawSceneItem = false;
            owner.AddChild(volumeSlider);

            // Opens on the main menu, which also sets frames, sends the first message and runs the
            // first layout.
            SetupMainMenu();
        }

        /// <summary>
        /// Chooses the main list by trial state. The trial list has eight entries, with
        /// btn_purchase at index 6 and btn_exit at 7; the full list has seven, with btn_exit at 6.
        /// ForwardPressed and ChangeMenuMessage rely on that numbering, and Update calls this again
        /// after a purchase.
        /// </summary>
        private void LoadMainMenuButtons()
        {
            if (Guide.IsTrialMode)
            {
                mainMenuButtons = new Texture2D[] {
                    Globals.Content.Load<Texture2D>("Textures//btn_arcade"),
                    Globals.Content.Load<Texture2D>("Textures//btn_endless"),
                    Globals.Content.Load<Texture2D>("Textures//btn_tutorial"),
                    Globals.Content.Load<Texture2D>("Textures//btn_options"),
                    Globals.Content.Load<Texture2D>("Textures//btn_high_scores"),
                    Globals.Content.Load<Texture2D>("Textures//btn_credits"),
                    Globals.Content.Load<Texture2D>("Textures//btn_purchase"),
                    Globals.Content.Load<Texture2D>("Textures//btn_exit"),
                };
            }
            else
            {
                mainMenuButtons = new Texture2D[] {
                    Globals.Content.Load<Texture2D>("Textures//btn_arcade"),
                    Globals.Content.Load<Texture2D>("Textures//btn_endless"),
                    Globals.Content.Load<Texture2D>("Textures//btn_tutorial"),
                    Globals.Content.Load<Texture2D>("Textures//btn_options"),
                    Globals.Content.Load<Texture2D>("Textures//btn_high_scores"),
                    Globals.Content.Load<Texture2D>("Textures//btn_credits"),
                    Globals.Content.Load<Texture2D>("Textures//btn_exit"),
                };
            }
            numberOfMainButtons = mainMenuButtons.Length;
        }

        /// <summary>
        /// Refills the pool with the main menu and puts frame 1 on the focused slot 0 and frame 0
        /// on the others. In trial, slot 4 gets frame 2, so ForwardPressed ignores it.
        /// </summary>
        private void SetupMainMenu()
        {
            currentMenu = MenuType.Main;
            currentButton = 0;
            numberOfButtons = numberOfMainButtons;

            int i = 0;
            for (i = 0; i < numberOfButtons; i++)
            {
                buttons[i].DrawModule.Sprite = mainMenuButtons[i];
                buttons[i].Position = topButtonPosition + buttonPadding * i;
                if (Guide.IsTrialMode && i == 4)
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 2;
                }
                else if (i == 0)
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 1;
                }
                else
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 0;
                }
            }

            // Slots past this menu's count are parked at (1000, 1000). The index i carries on from
            // where the fill loop stopped.
            for (; i < buttons.Length; i++)
            {
                buttons[i].Position = new Vector2(1000, 1000);
            }

            // Hides the slider by position only and leaves its flags as they are, so code leaving
            // the volume menu clears them itself.
            volumeSlider.Position = new Vector2(1000, 1000);

            // ChangeMenuMessage reads the focused slot's frame, so it must run after the frames
            // are set.
            ChangeMenuMessage();

            PositionButtons();
        }

        private void SetupCampaignMenu()
        {
            currentMenu = MenuType.Campaign;
            currentButton = 0;
            numberOfButtons = numberOfCampaignButtons;

            int i = 0;
            for (i = 0; i < numberOfButtons; i++)
            {
                buttons[i].DrawModule.Sprite = campaignMenuButtons[i];
                buttons[i].Position = topButtonPosition + buttonPadding * i;
                // In trial, or when the save's Unlocks value is below (Unlocks)1, the odd slots
                // (the btn_demon_lord textures) get frame 2. They skip the focus branch, so slot 0
                // stays the only frame-1 slot.
                if (Guide.IsTrialMode || Globals.SaveGame.Unlocks < (Unlocks)1)
                {
                    if (i % 2 == 1)
                    {
                        ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 2;
                        continue;
                    }
                }
                if (i == 0)
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 1;
                }
                else
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 0;
                }
            }

            for (; i < buttons.Length; i++)
            {
                buttons[i].Position = new Vector2(1000, 1000);
            }

            volumeSlider.Position = new Vector2(1000, 1000);

            ChangeMenuMessage();

            PositionButtons();
        }

        private void SetupDifficultyMenu()
        {
            currentMenu = MenuType.Difficulty;
            currentButton = 0;
            numberOfButtons = numberOfDifficultyButtons;

            int i = 0;
            for (i = 0; i < numberOfButtons; i++)
            {
                buttons[i].DrawModule.Sprite = difficultyMenuButtons[i];
                buttons[i].Position = topButtonPosition + buttonPadding * i;
                // In trial, slots where i % 5 is 2 or 3 get frame 2. These are slots 2, 3, 7 and
                // 8, which hold the btn_ninja_master and btn_screaming_ninja textures.
                if (Guide.IsTrialMode)
                {
                    if (i % 5 == 2 || i % 5 == 3)
                    {
                        ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 2;
                        continue;
                    }
                }
                if (i == 0)
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 1;
                }
                else
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 0;
                }
            }

            for (; i < buttons.Length; i++)
            {
                buttons[i].Position = new Vector2(1000, 1000);
            }

            volumeSlider.Position = new Vector2(1000, 1000);

            ChangeMenuMessage();

            PositionButtons();
        }

        private void SetupLevelMenu()
        {
            currentMenu = MenuType.LevelSelect;
            currentButton = 0;
            numberOfButtons = numberOfLevelButtons;

            int i = 0;
            for (i = 0; i < numberOfButtons; i++)
            {
                buttons[i].DrawModule.Sprite = levelMenuButtons[i];
                buttons[i].Position = topButtonPosition + buttonPadding * i;
                // A save below Unlocks.Demons locks slot 4, and one below Unlocks.Pirates locks
                // slot 5. For example, a full-game save that is not below Demons but is below
                // Pirates gets frames 1, 0, 0, 0, 0, 2.
                if (Globals.SaveGame.Unlocks < Unlocks.Demons && i == 4)
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 2;
                }
                else if (Globals.SaveGame.Unlocks < Unlocks.Pirates && i == 5)
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 2;
                }
                else if (i == 0)
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 1;
                }
                else
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 0;
                }
                // Runs after the unlock chain and overrides it, so in trial slots 2 to 5 get frame
                // 2 whatever the save holds. Slot 0 keeps frame 1.
                if (Guide.IsTrialMode)
                {
                    if (i == 2 || i == 3 || i == 4 || i == 5)
                    {
                        ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 2;
                    }
                }
            }

            for (; i < buttons.Length; i++)
            {
                buttons[i].Position = new Vector2(1000, 1000);
            }

            volumeSlider.Position = new Vector2(1000, 1000);

            ChangeMenuMessage();

            PositionButtons();
        }

        private void SetupOptionsMenu()
        {
            currentMenu = MenuType.Options;
            currentButton = 0;
            numberOfButtons = numberOfOptionsButtons;
            int i = 0;
            for (i = 0; i < numberOfButtons; i++)
            {
                buttons[i].DrawModule.Sprite = optionsMenuButtons[i];
                buttons[i].Position = topButtonPosition + buttonPadding * i;
                if (i == 0)
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 1;
                }
                else
                {
                    ((ButtonDraw)buttons[i].DrawModule).CurrentFrame = 0;
                }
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
        /// Empties the carousel: numberOfButtons becomes 0 and every slot is parked, so only the
        /// slider is drawn and updated, at the arc centre. No message is sent and no layout runs
        /// here.
        /// </summary>
        private void SetupVolumeMenu()
        {
            currentMenu = MenuType.Volume;
            currentButton = 0;
            numberOfButtons = 0;

            foreach (SceneItem button in buttons)
            {
                button.Position = new Vector2(1000, 1000);
            }

            volumeSlider.DrawSceneItem = true;
            volumeSlider.UpdateSceneItem = true;
            volumeSlider.Position = new Vector2(19, 550);
        }

        /// <summary>
        /// Moves focus to the previous slot, wrapping from 0 to the last one. A frame-2 slot is
        /// never rewritten, so its lock survives when focus passes over it.
        /// </summary>
        private void MoveUp()
        {
            if (currentMenu == MenuType.Volume) return;

            if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame != 2) {
                ((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame = 0;
            }

            currentButton--;
            if (currentButton < 0)
            {
                // For example, with 7 slots, moving up from slot 0 lands on slot 6.
                currentButton = numberOfButtons - 1;
            }

            if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame != 2) {
                ((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame = 1;
            }

            Globals.Audio.PlaySoundEffect("snd_click");

            ChangeMenuMessage();

            // A phase of -1 draws the new focus one slot above the centre, at -12 degrees (Y ≈ 550
            // - 62). Direction +1 then slides it down to 0.
            transitionDirection = 1;
            phase = -1;
        }

        private void MoveDown()
        {
            if (currentMenu == MenuType.Volume) return;

            if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame != 2) {
                ((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame = 0;
            }

            currentButton++;
            // Wraps the index: with 7 slots, 6 + 1 = 7 and 7 % 7 = 0. With zero slots this would
            // divide by zero, hence the volume check at the top.
            currentButton %= numberOfButtons;

            if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame != 2) {
                ((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame = 1;
            }

            Globals.Audio.PlaySoundEffect("snd_click");

            ChangeMenuMessage();

            // Mirrors MoveUp: a phase of 1 starts the new focus one slot below the centre (Y ≈ 550
            // + 62), and direction -1 slides it up.
            transitionDirection = -1;
            phase = 1;
        }

        /// <summary>
        /// Sends the message for the focused slot, or DisplayText.None when that slot has frame 2.
        /// It adds the slot index to a base DisplayText value, so each menu's messages must follow
        /// its buttons' order in that enum.
        /// </summary>
        private void ChangeMenuMessage()
        {
            DisplayText message = DisplayText.None;
            if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame != 2)
            {
                switch (currentMenu)
                {
                    case MenuType.Main:
                        message = DisplayText.ArcadeMenu + currentButton;
                        // Outside trial the list is one entry shorter, with exit at slot 6. When
                        // the sum lands on PurchaseMenu there, the Exit message is used instead.
                        if (!Guide.IsTrialMode && message == DisplayText.PurchaseMenu)
                        {
                            message = DisplayText.Exit;
                        }
                        break;
                    case MenuType.Campaign:
                        // The modulo folds repeated textures onto their base message. For example,
                        // campaign slot 3 gives SamuraiWarlord + 1, difficulty slot 7 gives Ninja
                        // + 2 and options slot 5 gives Music + 1.
                        message = DisplayText.SamuraiWarlord + (currentButton % 2);
                        break;
                    case MenuType.Difficulty:
                        message = DisplayText.Ninja + (currentButton % 5);
                        break;
                    case MenuType.LevelSelect:
                        // Level slots map one to one: slot 4 gives NinjaCave + 4.
                        message = DisplayText.NinjaCave + currentButton;
                        break;
                    case MenuType.Options:
                        message = DisplayText.Music + (currentButton % 4);
                        break;
                }
            }
            ObjectFactory.ShowMessage(message);
        }

        private void ForwardPressed()
        {
            // A frame-2 slot ignores the press completely and plays no sound.
            if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame == 2) return;

            switch (currentMenu)
            {
                case MenuType.Main:
                    switch (currentButton)
                    {
                        case 0: // Arcade

                            SetupCampaignMenu();
                            Globals.Audio.PlaySoundEffect("snd_click");
                            break;
                        case 1: // Endless

                            SetupLevelMenu();
                            Globals.Audio.PlaySoundEffect("snd_click");
                            break;
                        case 2: // Tutorial
                            Globals.DifficultyLevel = DifficultyLevel.NinjaTrainee;
                            StateService.TransitionRoom(Room.TutOneScreen);
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            break;
                        case 3: // Options

                            SetupOptionsMenu();
                            Globals.Audio.PlaySoundEffect("snd_click");
                            break;
                        case 4: // Leaderboards
                            StateService.TransitionRoom(Room.AllLeaderboards);
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            break;
                        case 5: // Credits

                            StateService.TransitionRoom(Room.Credits);
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            break;
                        case 6: // Purchase / Exit

                            // In trial, slot 6 is the purchase button. It acts only while the
                            // Guide is hidden and the game is active, and it shows the
                            // marketplace, or the sign-in screen if no controlling player is
                            // signed in. In the full game, slot 6 exits.
                            if (Guide.IsTrialMode)
                            {
                                if (!Guide.IsVisible && Globals.Game.IsActive)
                                {
                                    if (Globals.Input.ControllingPlayerSignedIn)
                                    {
                                        // Any exception from ShowMarketplace is dropped, and
                                        // purchaseShown then stays false, so Update will not
                                        // rebuild the menu.
                                        try
                                        {
                                            Guide.ShowMarketplace(Globals.Input.ControllingPlayerIndex);
                                            purchaseShown = true;
                                        }
                                        catch { }
                                    }
                                    else
                                    {
                                        // Shows one sign-in pane limited to online profiles.
                                        // Update carries on with the purchase after the Guide
                                        // closes.
                                        Guide.ShowSignIn(1, true);
                                        signInShown = true;
                                    }
                                }
                            }
                            else
                            {
                                StateService.TransitionRoom(Room.ExitGame);
                            }

                            Globals.Audio.PlaySoundEffect("snd_click");

                            break;
                        case 7: // Exit
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            // Slot 7 exists only in the trial list. There it goes to the purchase
                            // screen room instead of exiting.
                            if (Guide.IsTrialMode)
                            {
                                StateService.TransitionRoom(Room.PurchaseScreen);
                            }
                            else
                            {
                                StateService.TransitionRoom(Room.ExitGame);
                            }
                            break;
                    }
                    break;
                case MenuType.Campaign:
                    switch (currentButton)
                    {
                        case 0: // Samurai Warlord
                        // Even slots hold btn_samurai_warlord and odd slots btn_demon_lord, so
                        // parity picks the campaign. Locked odd slots never reach this point
                        // because of the frame-2 check.
                        case 2:
                        case 4:
                            demonCampaign = false;
                            SetupDifficultyMenu();
                            Globals.Audio.PlaySoundEffect("snd_click");
                            break;
                        case 1: // Demon Lord
                        case 3:
                        case 5:
                            demonCampaign = true;
                            SetupDifficultyMenu();
                            Globals.Audio.PlaySoundEffect("snd_click");
                            break;
                        default:
                            break;
                    }
                    break;
                case MenuType.Difficulty:
                    // Slots n and n + 5 pick the same difficulty. The room transition after this
                    // switch runs for every slot, and demonCampaign decides which intro room
                    // opens.
                    switch (currentButton)
                    {
                        case 0:
                        case 5:
                            Globals.DifficultyLevel = DifficultyLevel.Ninja;
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            break;
                        case 1:
                        case 6:
                            Globals.DifficultyLevel = DifficultyLevel.NinjaAssassin;
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            break;
                        case 2:
                        case 7:
                            Globals.DifficultyLevel = DifficultyLevel.NinjaMaster;
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            break;
                        case 3:
                        case 8:
                            Globals.DifficultyLevel = DifficultyLevel.ScreamingNinja;
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            break;
                        case 4:
                        case 9:
                            Globals.DifficultyLevel = DifficultyLevel.NinjaTrainee;
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            break;
                        default: 
                            break;
                    }
                    if (demonCampaign)
                    {
                        StateService.TransitionRoom(Room.ArcadeIntroScreenTwo);
                    }
                    else
                    {
                        StateService.TransitionRoom(Room.ArcadeIntroScreenOne);
                    }
                    break;
                case MenuType.LevelSelect:
                    // Asks for a storage device when none is connected, using the asynchronous
                    // selector, whose result goes to SaveGame.AsyncSetStorageDevice. The room
                    // transition below starts in the same call without waiting for it.
                    if (Globals.XBoxStorage == null || !Globals.XBoxStorage.IsConnected)
                    {
                        if (!Guide.IsVisible)
                        {
                            Guide.BeginShowStorageDeviceSelector(SaveGame.AsyncSetStorageDevice, null);
                        }
                    }
                    switch (currentButton)
                    {
                        case 0: // Ninja Cave
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            StateService.TransitionRoom(Room.EndlessOne);
                            break;
                        case 1: // Tree of Eternity
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            StateService.TransitionRoom(Room.EndlessTwo);
                            break;
                        case 2: // Floating Palace
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            StateService.TransitionRoom(Room.EndlessThree);
                            break;
                        case 3: // Great Leap
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            StateService.TransitionRoom(Room.EndlessFour);
                            break;
                        case 4: // Ascension
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            StateService.TransitionRoom(Room.EndlessFive);
                            break;
                        case 5: // Pirates
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            StateService.TransitionRoom(Room.EndlessSix);
                            break;
                        default:
                            break;
                    }
                    break;
                case MenuType.Options:
                    switch (currentButton)
                    {
                        case 0: // Music
                        case 4:
                            // SetupVolumeMenu runs first, then VolumeType on the slider's draw
                            // module is set to say which volume the slider shows. Slots 4 to 7
                            // repeat slots 0 to 3.
                            SetupVolumeMenu();
                            ((VolumeSliderDraw)volumeSlider.DrawModule).VolumeType = VolumeType.Music;
                            Globals.Audio.PlaySoundEffect("snd_click");
                            break;
                        case 1: // Sound
                        case 5:
                            SetupVolumeMenu();
                            ((VolumeSliderDraw)volumeSlider.DrawModule).VolumeType = VolumeType.Sound;
                            Globals.Audio.PlaySoundEffect("snd_click");
                            break;
                        case 2: // Vibrate
                        case 6:
                            // Toggles vibration and sends a short pulse to controller 0 when it
                            // turns on, then resends the slot's message.
                            Globals.VibrateController = !Globals.VibrateController;
                            if (Globals.VibrateController)
                            {
                                Globals.Input.VibrateController(0, 0.25f, 0.25f);
                            }
                            ChangeMenuMessage();
                            Globals.Audio.PlaySoundEffect("snd_click");
                            break;
                        case 3: // Controls
                        case 7:
                            StateService.TransitionRoom(Room.ShowControls);
                            Globals.Audio.PlaySoundEffect("snd_gong");
                            break;
                        default:
                            break;
                    }
                    break;
                case MenuType.Volume:
                    // Either button leaves the volume menu for options with focus on slot 0. The
                    // slider's flags are cleared here because SetupOptionsMenu only moves the
                    // slider away.
                    SetupOptionsMenu();
                    volumeSlider.DrawSceneItem = false;
                    volumeSlider.UpdateSceneItem = false;
                    Globals.Audio.PlaySoundEffect("snd_click");
                    break;
                default:
                    break;
            }
        }

        private void BackwardPressed()
        {
            // B steps back one level: campaign, options and level select go to main, difficulty
            // goes to campaign, and volume goes to options. On the main menu it does nothing.
            if (currentMenu == MenuType.Campaign
                || currentMenu == MenuType.Options
                || currentMenu == MenuType.LevelSelect)
            {
                SetupMainMenu();
                Globals.Audio.PlaySoundEffect("snd_click");
            }
            else if (currentMenu == MenuType.Difficulty)
            {
                SetupCampaignMenu();
                Globals.Audio.PlaySoundEffect("snd_click");
            }
            else if (currentMenu == MenuType.Volume)
            {
                SetupOptionsMenu();
                volumeSlider.DrawSceneItem = false;
                volumeSlider.UpdateSceneItem = false;
                Globals.Audio.PlaySoundEffect("snd_click");
            }
        }

        private void PositionButtons()
        {
            // Volume mode has zero slots, and the modulo below would divide by zero.
            if (currentMenu == MenuType.Volume)
                return;
            // Move all the buttons out of view
            for (int i = 0; i < numberOfButtons; i++)
            {
                // Every active slot first goes to Y = -300, so slots the arc does not reach stay
                // out of view, for example three of the ten difficulty slots.
                buttons[i].PositionY = -300;
            }

            // Move the buttons to position
            for (int i = -3; i <= 3; i++)
            {
                // The loop places the slots from three above the focus to three below it. Adding
                // numberOfButtons twice keeps the sum positive before the modulo: with focus 0, i
                // = -3 and 6 slots, (0 - 3 + 12) % 6 = 3. With fewer than seven slots, two offsets
                // land on one slot and the later i wins; here i = 3 also gives slot 3, which ends
                // with scale 0.
                int index = (currentButton + i + numberOfButtons + numberOfButtons) % numberOfButtons;
                // The slot's distance from the centre in slots, including the slide offset.
                float distance = Math.Abs(i + phase);
                // Works out to 12 * (i + phase) degrees. For example, i = 1 at phase 0 is 12
                // degrees and i = -3 is -36 degrees.
                float angle = MathHelper.ToRadians((-i - phase) * -12);

                // At i + phase = 0 the slot sits at (19, 550). At i = 1 it sits near (13.5,
                // 612.4), since cos 12° ≈ 0.978 and sin 12° ≈ 0.208.
                buttons[index].PositionX = topButtonPosition.X + 250 * (float)Math.Cos(angle);
                // The Y radius of 300 against 250 for X makes the arc an ellipse. The scale and
                // alpha set next fall linearly with distance: 1 and 255 at the centre, about 0.67
                // and 170 one slot away, and 0 at three slots or more.
                buttons[index].PositionY = topButtonPosition.Y + 300 * (float)Math.Sin(angle);

                ((ButtonDraw)buttons[index].DrawModule).Scale = Vector2.One * Math.Max((1 - distance / 3), 0);
                ((ButtonDraw)buttons[index].DrawModule).Alpha = (byte)(255 * Math.Max((1 - distance / 3), 0));
            }
        }

        /// <summary>
        /// Each update first finishes any Guide-driven purchase. It then reads navigation only when
        /// no slide runs, handles A or B, and finally advances the slide and redoes the layout.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (!Guide.IsVisible && Globals.Game.IsActive)
            {
                // Once the sign-in screen closes, a signed-in player goes on to the marketplace.
                // The flag clears either way, so this runs only once per sign-in.
                if (signInShown)
                {
                    if (Globals.Input.ControllingPlayerSignedIn)
                    {
                        try
                        {
                            Guide.ShowMarketplace(Globals.Input.ControllingPlayerIndex);
                            purchaseShown = true;
                        }
                        catch { }
                    }
                    signInShown = false;
                }
                else if (purchaseShown)
                {
                    // Once the marketplace closes, a game that has left trial reloads the
                    // seven-button main list and rebuilds the main menu with focus on slot 0.
                    if (!Guide.IsTrialMode)
                    {
                        LoadMainMenuButtons();
                        SetupMainMenu();
                    }
                    purchaseShown = false;
                }
            }

            // The stick must pass half its travel. Stick and D-pad are tested separately, so
            // holding one repeats a move each time a slide ends, about every 20 updates, and
            // holding both in the same update applies two moves.
            if (transitionDirection == 0)
            {
                if (Globals.Input.CurrentThumbPosition(Thumbstick.Left).Y <= -0.5)
                {
                    MoveDown();
                }
                else if (Globals.Input.CurrentThumbPosition(Thumbstick.Left).Y > 0.5f)
                {
                    MoveUp();
                }
                if (Globals.Input.CurrentIsDown(Buttons.DPadDown))
                {
                    MoveDown();
                }
                else if (Globals.Input.CurrentIsDown(Buttons.DPadUp))
                {
                    MoveUp();
                }
            }

            // A and B fire only on the update where the button goes from up to down, so holding
            // one triggers once. They are read even in the middle of a slide.
            if (Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
            {
                ForwardPressed();
            }
            else if (Globals.Input.CurrentIsDown(Buttons.B) && Globals.Input.PrevIsUp(Buttons.B))
            {
                BackwardPressed();
            }

            if (transitionDirection != 0)
            {
                // Steps phase toward 0. For example, after MoveDown it goes 1, 0.95, 0.9 and so
                // on, and passes 0 after about 20 updates.
                phase += transitionSpeed * transitionDirection;

                // If the slide ends on a frame-2 slot, focus moves on again with a fresh slide, so
                // locked slots are skipped. Otherwise the slide stops and phase snaps to 0.
                if ((transitionDirection == -1 && phase < 0))
                {
                    if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame == 2) {
                        MoveDown();
                    }
                    else {
                        transitionDirection = 0;
                        phase = 0;
                    }
                }
                if ((transitionDirection == 1 && phase > 0))
                {
                    if (((ButtonDraw)buttons[currentButton].DrawModule).CurrentFrame == 2) {
                        MoveUp();
                    }
                    else {
                        transitionDirection = 0;
                        phase = 0;
                    }
                }

                // Runs after the snap as well, so the final frame is laid out at phase 0.
                PositionButtons();
            }
        }
    }
}
