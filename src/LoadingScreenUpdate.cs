/*
 * Runs the startup screen as a state machine advanced once per Update. It waits for any connected
 * gamepad to press A and makes that pad the controlling player, then opens the storage device
 * selector. Next it loads or creates Globals.SaveGame and shows an animated loading icon for just
 * over 1.5 seconds, then moves to the tutorial intro or the main menu. The selector is
 * asynchronous, so Update never leaves state 1 by itself; the SetStorageDevice callback moves it
 * to state 2.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// This is the loading screen update module
    /// </summary>
    public class LoadingScreenUpdate : UpdateModule
    {
        /// <summary>
        /// 0 = wait for a controller to press A
        /// 1 = device selector
        /// 2 = apply save from storage device
        /// 3 = new save, 1.5 sec loading
        /// 4 = old save, 1.5 sec loading
        /// 5 = load tutorial room
        /// 6 = load main menu
        /// </summary>
        private int loadingState;
        /// <summary>
        /// True while the asynchronous selector is open, so state 1 starts it only once;
        /// SetStorageDevice clears it again.
        /// </summary>
        private bool deviceSelectorShown;
        /// <summary>
        /// Seconds spent in state 3 or 4; it starts at zero and is never reset, since only one of
        /// those waits runs.
        /// </summary>
        private float timeCount;

        public LoadingScreenUpdate(SceneItem owner) : base (owner)
        {
            loadingState = 0;
            deviceSelectorShown = false;
            timeCount = 0.0f;
        }

        /// <summary>
        /// Called each frame to update the scene item during the game
        /// </summary>
        /// <param name="gameTime">A game time object with the current time</param>
        public override void Update(GameTime gameTime)
        {
            switch (loadingState)
            {
                //check if a controller locked
                case 0:
                    {
                        // Pads are checked in index order, so if several press A in the same frame
                        // the lowest index wins.
                        for (int i = 0; i < 4; i++)
                        {
                            if (GamePad.GetCapabilities((PlayerIndex)i).IsConnected)
                            {
                                if (GamePad.GetState((PlayerIndex)i).IsButtonDown(Buttons.A))
                                {
                                    loadingState = 1;
                                    Globals.Input.ControllingPlayerIndex = (PlayerIndex)i;
                                    i = 99; //breaks the for loop
                                }
                            }
                        }
                        break;
                    }

                //device selector
                case 1:
                    {
                        if (!deviceSelectorShown)
                        {
                            if (!Guide.IsVisible)
                            {
                                // Opening is put off while any Guide screen is visible or the game
                                // is inactive; state 1 simply retries on the next frame.
                                if (Globals.Game.IsActive)
                                {
                                    deviceSelectorShown = true;
                                    Guide.BeginShowStorageDeviceSelector(SetStorageDevice, null);
                                }
                            }
                        }
                        break;
                    }

                //apply save from storage device
                case 2:
                    {
                        // Load returns null when no device is connected or the file cannot be
                        // opened or parsed; a fresh SaveGame then takes its place and the new-save
                        // path is chosen.
                        Globals.SaveGame = SaveGame.Load();
                        if (Globals.SaveGame == null)
                        {
                            Globals.SaveGame = new SaveGame();
                            loadingState = 3;
                            CreateLoadingIcon();
                        }
                        else
                        {
                            // Load sets Globals.NewSave when no save file existed, so a first run,
                            // like trial mode, goes to the tutorial intro through states 3 and 5;
                            // otherwise states 4 and 6 lead to the main menu.
                            if (Globals.NewSave || Guide.IsTrialMode)
                            {
                                loadingState = 3;
                                CreateLoadingIcon();
                            }
                            else
                            {
                                loadingState = 4;
                                CreateLoadingIcon();
                            }
                        }
                        break;
                    }

                //new save loading
                case 3:
                    {
                        // Example: at 60 frames per second about 90 updates pass before timeCount
                        // exceeds 1.5.
                        timeCount += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (timeCount > 1.5f)
                        {
                            loadingState = 5;
                        }

                        break;
                    }

                //old save loading
                case 4:
                    {
                        timeCount += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (timeCount > 1.5f)
                        {
                            loadingState = 6;
                        }

                        break;
                    }

                //exit to new level
                case 5:
                    {
                        // loadingState is left at 5, so TransitionRoom is requested again on every
                        // Update that still reaches this case.
                        StateService.TransitionRoom(Room.TutIntro);
                        break;
                    }

                //exit to old level
                case 6:
                    {
                        StateService.TransitionRoom(Room.MainMenu);
                        break;
                    }

                default:
                    {
                        StateService.TransitionRoom(Room.MainMenu);
                        break;
                    }
            }
        }

        private void CreateLoadingIcon()
        {
            //create ninja
            Texture2D ninjaIcon = Globals.Content.Load<Texture2D>("Textures\\loading_icon");
            // Parented to SceneItem.Root at a fixed screen position; no reference is kept, so this
            // class never removes it.
            SceneItem loadingIcon = new SceneItem(Globals.Game,
                new Vector2(101, 582), 0.0f, SceneItem.Root);
            loadingIcon.AttachModule(new AnimatedDraw(loadingIcon, ninjaIcon, 2f, 3));
            loadingIcon.DrawModule.Depth = .1f;
        }

        private void SetStorageDevice(IAsyncResult deviceSelectorResult)
        {
            // Completion callback of the selector started in state 1; whatever device comes back,
            // including null, is stored, and SaveExists and Load later test it for null or
            // disconnection.
            Globals.XBoxStorage = Guide.EndShowStorageDeviceSelector(deviceSelectorResult);
            // Only this assignment moves the machine past state 1.
            loadingState = 2;
            deviceSelectorShown = false;
        }
    }
}
