/*
 * Holds the game's single global state and room, and drives room changes in two steps.
 * TransitionRoom switches to the RoomTransition state and builds a transition screen through
 * ObjectFactory; while in that state Update advances only that screen, and Draw renders it.
 * TransitionClosed then records the room being left, destroys the old world and UI scene graphs,
 * and builds new ones for the requested room. It also adjusts the screen setup when entering or
 * leaving the main menu. Outside transitions, Update forwards to SceneItem.Root and
 * SceneItem.UiRoot according to the current state, which callers change through TransitionState.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace NinjaGuardian
{
	/// <summary>
	/// This is a static class that controls the game and asocciated states.
	/// </summary>
	public static class StateService
	{
		// contain the game state 
		private static GameState currentGameState;
		/// <summary>
		/// Room passed to the last TransitionClosed call. It holds the requested room even where
		/// that method builds a different screen or none, as in the full-game purchase-screen case.
		/// </summary>
		private static Room currentRoom;
		/// <summary>
		/// Room that was current before the last TransitionClosed call. The purchase-screen and
		/// leaderboard branches choose their screen from it, and the streaming step at the end of
		/// TransitionClosed checks it.
		/// </summary>
		private static Room prevRoom;

		// shows the room transition screen
        private static SceneItem transitionScreen;

		#region UPDATE / DRAW
		/// <summary>
		/// Updates the game state
		/// </summary>
		public static void Update(GameTime gameTime)
		{
			// delegates updating to the appropriate scene graph
			switch (currentGameState)
			{
				// Normal play: both the world graph and the UI graph advance on each call.
				case GameState.InRoom:
                    SceneItem.Root.Update(gameTime);
                    SceneItem.UiRoot.Update(gameTime);
					break;
				// While paused only the UI graph is updated, so world items stay frozen while UI
				// items keep responding.
				case GameState.Paused:
                    SceneItem.UiRoot.Update(gameTime);
					break;
				// During a transition only the transition screen advances; neither scene graph is
				// updated, whichever one currently exists.
				case GameState.RoomTransition:
					transitionScreen.Update(gameTime);
					break;
				// Any other GameState value updates nothing.
				default:
					break;
			}
		}

        /// <summary>
        /// Draws the appropriate game state, determining which items to draw
        /// </summary>
        public static void Draw(GameTime gameTime)
        {   
            // draws the transition screen if there is one
            if (transitionScreen != null)
            {
                // Only the transition screen is drawn here. It is replaced or destroyed only in
                // TransitionRoom, so after TransitionClosed loads the new room it stays assigned
                // and keeps being drawn until the next TransitionRoom call.
                transitionScreen.Draw(gameTime);
            }
        }
		#endregion

		#region GAMESTATE MANAGEMENT
		/// <summary>
		/// Transisition the game state to the next given state
		/// </summary>
		/// <param name="nextState">the state to transition to</param>
        public static void TransitionState(GameState nextState)
		{
            // Requests for RoomTransition are ignored. That state is entered only through
            // TransitionRoom, which also creates the transition screen that Update drives in that
            // state. Any other state is stored as given, including the one already current.
            if (nextState != GameState.RoomTransition)
            {
                StateService.currentGameState = nextState;
            }
		}
		#endregion

		#region ROOM MANAGEMENT
        /// <summary>
        /// Transitions the current room to a room transition stage
        /// to create a transition between one room to the next
        /// </summary>
        /// <param name="nextRoom">the room to transition to</param>
        public static void TransitionRoom(Room nextRoom)
        {
            // update the game state!
            StateService.currentGameState = GameState.RoomTransition;

            // CLEANUP OLD TRANSITIONS
            if (transitionScreen != null)
            {
                // An earlier transition screen is destroyed before being replaced, so calling
                // TransitionRoom again mid-transition leaves only the newest screen updating and
                // drawing. Without this the old screen's reference would be overwritten without
                // its Destroy call.
                transitionScreen.Destroy(false);
                transitionScreen = null;
            }

            // CREATE THE TRANSISTION SCREEN
            transitionScreen = ObjectFactory.CreateTransition(nextRoom);
        }

        /// <summary>
        /// Called when the transition room screen closes
        /// Loads the next room.
        /// </summary>
        /// <param name="nextRoom">next room to load</param>
        public static void TransitionClosed(Room nextRoom)
        {
            // prevRoom must be saved before currentRoom is overwritten so it names the room being
            // left; the purchase-screen, leaderboard and streaming checks below all read it. This
            // method never changes currentGameState, so it does not leave RoomTransition by
            // itself.
            prevRoom = currentRoom;
            currentRoom = nextRoom;

            // GET RID OF THE OLD SCENE GRAPH
            if (SceneItem.Root != null)
            {
                // Both old roots are destroyed and set to null before any factory runs. A room
                // value that matches no branch below therefore leaves the game with no world graph
                // and no UI graph.
                SceneItem.Root.Destroy(false);
                SceneItem.Root = null;
            }
            // UiRoot is checked separately from Root because either may already be null, for
            // example after a room that built neither.
            if (SceneItem.UiRoot != null)
            {
                SceneItem.UiRoot.Destroy(false);
                SceneItem.UiRoot = null;
            }

            // CREATE THE NEW SCENE GRAPH

            // controller prompt
            if (nextRoom == Room.GetController)
            {
                // Each branch that builds a room sets SideBarType first, then the UI graph, then
                // the world graph. Sidebar choice: Default for menus, tutorials, endless rooms,
                // credits and controls. Samurai for arcade intro one, arcade rooms one to six and
                // endings zero to four. Demon for arcade intro two, arcade rooms seven to nine and
                // endings five to seven.
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateGetConrollerRoom();
            }
            else if (nextRoom == Room.MainMenu)
            {
                // MainMenu also selects the no-postprocess screen setup in the streaming step at
                // the end of this method.
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateMainMenu();
            }

            else if (nextRoom == Room.TutIntro)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateTutIntro();
            }
            else if (nextRoom == Room.TutOneScreen)
            {
                // Tutorial rooms alternate between a screen room built with the sidebar UI and a
                // playable room built with a gameplay UI; the arcade rooms below follow the same
                // pairing.
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateTut1Screen();
            }
            else if (nextRoom == Room.TutOne)
            {
                // Playable rooms get a gameplay UI instead of the sidebar UI. CreateArcadeUI
                // serves tutorial levels and arcade levels one, two, four, five and eight,
                // CreateArcadeBossUI serves arcade three, six, seven and nine, and CreateEndlessUI
                // serves endless rooms. Screen rooms and all remaining rooms use CreateSideBarsUI.
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateTut1();
            }
            else if (nextRoom == Room.TutTwoScreen)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateTut2Screen();
            }
            else if (nextRoom == Room.TutTwo)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateTut2();
            }
            else if (nextRoom == Room.TutThreeScreen)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateTut3Screen();
            }
            else if (nextRoom == Room.TutThree)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateTut3();
            }

            else if (nextRoom == Room.TutFourScreen)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateTut4Screen();
            }
            else if (nextRoom == Room.TutFour)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateTut4();
            }

            else if (nextRoom == Room.TutFiveScreen)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateTut5Screen();
            }
            else if (nextRoom == Room.TutFive)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateTut5();
            }


            // ARCADE INTRO ROOM
            else if (nextRoom == Room.ArcadeIntroScreenOne)
            {
                // Intro screen one takes the Samurai sidebar, while intro screen two below takes
                // the Demon sidebar.
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcadeIntroScreen1();
            }
            else if (nextRoom == Room.ArcadeIntroScreenTwo)
            {
                Globals.SideBarType = SideBar.Demon;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcadeIntroScreen2();
            }

            // ARCADE SCREEN 1
            else if (nextRoom == Room.ArcadeOneScreen)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcade1Screen();
            }
            else if (nextRoom == Room.ArcadeOne)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateArcade1();
            }

            // ARCADE SCREEN 2
            else if (nextRoom == Room.ArcadeTwoScreen)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcade2Screen();
            }
            else if (nextRoom == Room.ArcadeTwo)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateArcade2();
            }

            // ARCADE SCREEN 3
            else if (nextRoom == Room.ArcadeThreeScreen)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcade3Screen();
            }
            else if (nextRoom == Room.ArcadeThree)
            {
                // ArcadeThree uses the boss UI. It is one of the two rooms in which
                // HeightMeterDraw draws nothing, and the room the purchase-screen branch checks
                // for as prevRoom.
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeBossUI();
                SceneItem.Root = ObjectFactory.CreateArcade3();
            }

            // ARCADE SCREEN 4
            else if (nextRoom == Room.ArcadeFourScreen)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcade4Screen();
            }
            else if (nextRoom == Room.ArcadeFour)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateArcade4();
            }

            // ARCADE SCREEN 5
            else if (nextRoom == Room.ArcadeFiveScreen)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcade5Screen();
            }
            else if (nextRoom == Room.ArcadeFive)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateArcade5();
            }

            // ARCADE SCREEN 6
            else if (nextRoom == Room.ArcadeSixScreen)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcade6Screen();
            }
            else if (nextRoom == Room.ArcadeSix)
            {
                // ArcadeSix is the other room in which HeightMeterDraw skips drawing.
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeBossUI();
                SceneItem.Root = ObjectFactory.CreateArcade6();
            }

            // ARCADE SCREEN 7
            else if (nextRoom == Room.ArcadeSevenScreen)
            {
                Globals.SideBarType = SideBar.Demon;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcade7Screen();
            }
            else if (nextRoom == Room.ArcadeSeven)
            {
                // ArcadeSeven also uses the boss UI, but HeightMeterDraw's room check excludes
                // only ArcadeThree and ArcadeSix, so a meter would still draw here.
                Globals.SideBarType = SideBar.Demon;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeBossUI();
                SceneItem.Root = ObjectFactory.CreateArcade7();
            }

            // ARCADE SCREEN 8
            else if (nextRoom == Room.ArcadeEightScreen)
            {
                Globals.SideBarType = SideBar.Demon;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcade8Screen();
            }
            else if (nextRoom == Room.ArcadeEight)
            {
                Globals.SideBarType = SideBar.Demon;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeUI();
                SceneItem.Root = ObjectFactory.CreateArcade8();
            }

            // ARCADE SCREEN 9
            else if (nextRoom == Room.ArcadeNineScreen)
            {
                Globals.SideBarType = SideBar.Demon;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateArcade9Screen();
            }
            else if (nextRoom == Room.ArcadeNine)
            {
                Globals.SideBarType = SideBar.Demon;
                SceneItem.UiRoot = ObjectFactory.CreateArcadeBossUI();
                SceneItem.Root = ObjectFactory.CreateArcade9();
            }

            // Endless levels
            else if (nextRoom == Room.EndlessOne)
            {
                // Endless rooms use the Default sidebar and the endless UI. Leaving one for
                // Room.Leaderboard shows that room's own board, which is given the same endless
                // room as its second argument.
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateEndlessUI();
                SceneItem.Root = ObjectFactory.CreateEndless1();
            }
            else if (nextRoom == Room.EndlessTwo)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateEndlessUI();
                SceneItem.Root = ObjectFactory.CreateEndless2();
            }
            else if (nextRoom == Room.EndlessThree)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateEndlessUI();
                SceneItem.Root = ObjectFactory.CreateEndless3();
            }
            else if (nextRoom == Room.EndlessFour)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateEndlessUI();
                SceneItem.Root = ObjectFactory.CreateEndless4();
            }
            else if (nextRoom == Room.EndlessFive)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateEndlessUI();
                SceneItem.Root = ObjectFactory.CreateEndless5();
            }
            else if (nextRoom == Room.EndlessSix)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateEndlessUI();
                SceneItem.Root = ObjectFactory.CreateEndless6();
            }
			 else if (nextRoom == Room.Credits)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateCredits();
            }


            // endings
            else if (nextRoom == Room.EndingZero)
            {
                // Endings zero to four use the Samurai sidebar and five to seven the Demon
                // sidebar. EndingFour and EndingSeven are the only endings the leaderboard branch
                // below recognises as prevRoom.
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateEndingZero();
            }
            else if (nextRoom == Room.EndingOne)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateEndingOne();
            }
            else if (nextRoom == Room.EndingTwo)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateEndingTwo();
            }
            else if (nextRoom == Room.EndingThree)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateEndingThree();
            }
            else if (nextRoom == Room.EndingFour)
            {
                Globals.SideBarType = SideBar.Samurai;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateEndingFour();
            }
            else if (nextRoom == Room.EndingFive)
            {
                Globals.SideBarType = SideBar.Demon;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateEndingFive();
            }
            else if (nextRoom == Room.EndingSix)
            {
                Globals.SideBarType = SideBar.Demon;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateEndingSix();
            }
            else if (nextRoom == Room.EndingSeven)
			{
				Globals.SideBarType = SideBar.Demon;
				SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
				SceneItem.Root = ObjectFactory.CreateEndingSeven();
			}
           
            else if (nextRoom == Room.ShowControls)
            {
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateShowControls();
            }

            // purchase screen
            else if (nextRoom == Room.PurchaseScreen)
            {
                // make sure we got arcade room 3 loaded
                if (prevRoom == Room.ArcadeThree)
                {
                    // if needed, go to purchase screen
                    if (Guide.IsTrialMode)
                    {
                        // Coming from ArcadeThree in trial mode, the purchase screen is built with
                        // ArcadeFourScreen and MainMenu as its two room arguments.
                        Globals.SideBarType = SideBar.Samurai;
                        SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                        SceneItem.Root = ObjectFactory.CreatePurchaseScreen(Room.ArcadeFourScreen, Room.MainMenu);
                    }
                    else
                    {
                        // With the full game, the purchase screen is skipped and the Arcade4
                        // screen is built directly, although currentRoom stays PurchaseScreen
                        // rather than ArcadeFourScreen.
                        Globals.SideBarType = SideBar.Samurai;
                        SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                        SceneItem.Root = ObjectFactory.CreateArcade4Screen();
                    }
                }
                else
                {
                    // if needed, go to purchase screen
                    if (Guide.IsTrialMode)
                    {
                        // From any other room in trial mode, the purchase screen is built with
                        // MainMenu and ExitGame as its room arguments.
                        Globals.SideBarType = SideBar.Default;
                        SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                        SceneItem.Root = ObjectFactory.CreatePurchaseScreen(Room.MainMenu, Room.ExitGame);
                    }
                    else
                    {
                        // With the full game and any other previous room, the game exits.
                        // Execution still continues to the streaming step below, with Root and
                        // UiRoot left null.
                        Globals.Game.Exit();
                    }
                }
            }

            // leaderboards

            // arcade
            if (nextRoom == Room.Leaderboard)
            {
                // This starts a new if chain rather than continuing the else-if chain above; since
                // nextRoom matches at most one room, at most one branch across both chains builds
                // anything. The board is chosen from prevRoom: EndingFour gives a Samurai board,
                // EndingSeven a Demon board, and each endless room its own board. Any other
                // prevRoom builds nothing, leaving both roots null.
                if (prevRoom == Room.EndingFour)
                {
                    Globals.SideBarType = SideBar.Samurai;
                    SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                    // The Samurai board is picked by difficulty, and every one of them gets
                    // MainMenu as its second argument.
                    switch (Globals.DifficultyLevel)
                    {
                        case DifficultyLevel.NinjaTrainee:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                Leaderboard.NinjaTraineeSamurai, Room.MainMenu);
                            break;
                        case DifficultyLevel.Ninja:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                    Leaderboard.NinjaSamurai, Room.MainMenu);
                            break;
                        case DifficultyLevel.NinjaAssassin:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                    Leaderboard.NinjaAssassinSamurai, Room.MainMenu);
                            break;
                        case DifficultyLevel.NinjaMaster:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                    Leaderboard.NinjaMasterSamurai, Room.MainMenu);
                            break;
                        case DifficultyLevel.ScreamingNinja:
                        // ScreamingNinja shares its case with default, so any difficulty value not
                        // listed falls back to the ScreamingNinja board.
                        default:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                    Leaderboard.ScreamingNinjaSamurai, Room.MainMenu);
                            break;
                    }
                }
                else if (prevRoom == Room.EndingSeven)
                {
                    // Demon boards mirror the Samurai ones, with the Demon sidebar and the Demon
                    // variant of each difficulty's board.
                    Globals.SideBarType = SideBar.Demon;
                    SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                    switch (Globals.DifficultyLevel)
                    {
                        case DifficultyLevel.NinjaTrainee:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                Leaderboard.NinjaTraineeDemon, Room.MainMenu);
                            break;
                        case DifficultyLevel.Ninja:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                    Leaderboard.NinjaDemon, Room.MainMenu);
                            break;
                        case DifficultyLevel.NinjaAssassin:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                    Leaderboard.NinjaAssassinDemon, Room.MainMenu);
                            break;
                        case DifficultyLevel.NinjaMaster:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                    Leaderboard.NinjaMasterDemon, Room.MainMenu);
                            break;
                        case DifficultyLevel.ScreamingNinja:
                        // Same fallback as the Samurai boards: unlisted difficulties use the
                        // ScreamingNinja Demon board.
                        default:
                            SceneItem.Root = ObjectFactory.CreateLeaderboard(
                                    Leaderboard.ScreamingNinjaDemon, Room.MainMenu);
                            break;
                    }
                }

                // endless
                else if (prevRoom == Room.EndlessOne)
                {
                    // Each endless board gets the endless room the player just left as its second
                    // argument, unlike the ending boards, which pass MainMenu.
                    Globals.SideBarType = SideBar.Default;
                    SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                    SceneItem.Root = ObjectFactory.CreateLeaderboard(Leaderboard.EndlessNinjaCave, Room.EndlessOne);
                }
                else if (prevRoom == Room.EndlessTwo)
                {
                    Globals.SideBarType = SideBar.Default;
                    SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                    SceneItem.Root = ObjectFactory.CreateLeaderboard(
                        Leaderboard.EndlessTreeEternity, Room.EndlessTwo);
                }
                else if (prevRoom == Room.EndlessThree)
                {
                    Globals.SideBarType = SideBar.Default;
                    SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                    SceneItem.Root = ObjectFactory.CreateLeaderboard(
                        Leaderboard.EndlessFloatingPalace, Room.EndlessThree);
                }
                else if (prevRoom == Room.EndlessFour)
                {
                    Globals.SideBarType = SideBar.Default;
                    SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                    SceneItem.Root = ObjectFactory.CreateLeaderboard(Leaderboard.EndlessGreatLeap, Room.EndlessFour);
                }
                else if (prevRoom == Room.EndlessFive)
                {
                    Globals.SideBarType = SideBar.Default;
                    SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                    SceneItem.Root = ObjectFactory.CreateLeaderboard(Leaderboard.EndlessNinjaExodus, Room.EndlessFive);
                }
                else if (prevRoom == Room.EndlessSix)
                {
                    Globals.SideBarType = SideBar.Default;
                    SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                    SceneItem.Root = ObjectFactory.CreateLeaderboard(Leaderboard.EndlessPirates, Room.EndlessSix);
                }

            }
            // all leaderboard
            else if (nextRoom == Room.AllLeaderboards)
            {
                // Unlike Room.Leaderboard, this screen does not depend on prevRoom.
                Globals.SideBarType = SideBar.Default;
                SceneItem.UiRoot = ObjectFactory.CreateSideBarsUI();
                SceneItem.Root = ObjectFactory.CreateAllLeaderboards();
            }
            // exit game!
            else if (nextRoom == Room.ExitGame)
            {
                // ExitGame builds no scene graph; both roots stay null and the streaming step
                // below still runs.
                Globals.Game.Exit();
            }

            // SET STREAMING STATUS
            if (currentRoom == Room.MainMenu)
            {
                // currentRoom equals nextRoom at this point. Entering the main menu always selects
                // the no-postprocess partial-screen setup.
                Globals.Game.SetupPartialscreenNoPostprocess();
            }
            else
            {
                // check if we just gained back on the right screen
                if (prevRoom == Room.MainMenu || prevRoom == Room.None)
                {
                    // Other rooms switch to the post-process setup only when coming from MainMenu
                    // or None, so the change happens once on leaving the menu rather than on every
                    // room change. Example: MainMenu to TutIntro calls it; TutIntro to
                    // TutOneScreen calls neither setup method.
                    Globals.Game.SetupPartialscreenPostprocess();
                }
            }
        }
		#endregion

		#region PROPERTIES
		/// <summary>
		/// gets the current game state
		/// </summary>
		public static GameState CurrentGameState
		{	
			// The state can only change through TransitionState and TransitionRoom, since this
			// property has no setter.
			get
			{
				return StateService.currentGameState;
			}
		}

		/// <summary>
		/// gets the current room
		/// </summary>
		public static Room CurrentRoom
		{
			// HeightMeterDraw reads this to hide the meter in ArcadeThree and ArcadeSix.
			get
			{
				return StateService.currentRoom;
			}
		}

		/// <summary>
		/// Returns the room that was current before the most recent TransitionClosed call.
		/// </summary>
		public static Room PreviousRoom
		{
			get
			{
				return StateService.prevRoom;
			}
		}
		#endregion
	}
}
