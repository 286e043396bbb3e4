/*
 * Loads a ten-entry high-score table from the save game for one leaderboard, inserts the player's
 * result where it beats an entry, and lets the player enter initials one letter at a time with the
 * pad. The constructor must run ParseLeaderboard, then FindPlayerHighScoreIndex, then
 * ReorderHighScores, because each step reads what the previous one filled in. Endless boards rank
 * by HighestHeight/16 and all others by TotalScore. Update routes pad input to the letter editor,
 * or shows a message and leaves the room when the player did not place. WriteToLeaderboard turns
 * the arrays back into "name,score" strings, raises the unlock level and saves.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

namespace NinjaGuardian
{
	public partial class LeaderboardUpdate : UpdateModule
	{
		string tableName;
		/// <summary>
		/// Parallel to name: slot 0 is the top entry and slot 9 the lowest.
		/// </summary>
		int[] score;
		string[] name;
		/// <summary>
		/// Holds 0 to 9 when the player placed, or 99 when no entry was beaten; every check tests
		/// it against score.Length.
		/// </summary>
		int playerHighScoreIndex;
		Leaderboard leaderboard;
		Room nextRoom;
		
		/// <summary>
		/// Position (0 to 2) of the initial currently being chosen; the letters before it are
		/// already in name[playerHighScoreIndex].
		/// </summary>
		int nameIndex;
		/// <summary>
		/// Character code of the letter shown at nameIndex, kept between 'A' (65) and 'Z' (90) by
		/// UpPressed and DownPressed.
		/// </summary>
		int nameEdit;
		/// <summary>
		/// Seconds since the last letter change; it throttles held up and down input.
		/// </summary>
		float elapsedTime;
		
		public LeaderboardUpdate(SceneItem owner, Leaderboard leaderboard, Room nextRoom) : base(owner)
		{
			this.leaderboard = leaderboard;
			
			score = new int[10];
			name = new string[10];
			
			ParseLeaderboard();
			playerHighScoreIndex = FindPlayerHighScoreIndex();
			ReorderHighScores();
			
			// With stored initials, the first two are copied in by ReorderHighScores and editing
			// starts on the third letter.
			if(string.IsNullOrEmpty(Globals.LeaderboardInitials))
			{
				nameIndex = 0;
				nameEdit = 65; //A
			}
			else
			{
				nameIndex = 2;
				nameEdit = (int)Globals.LeaderboardInitials[2];
			}
			
			this.nextRoom = nextRoom;
			
			elapsedTime = 0;
		}
		
		public override void Update (GameTime gameTime)
		{
			// Time is added every frame, so the first letter change can happen as soon as 0.2
			// seconds have passed.
			elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
			if(playerHighScoreIndex < score.Length)
			{
	            // Up and down are read as held, not as new presses, so holding a direction steps
	            // one letter every 0.2 seconds; the D-pad wins over the thumbstick.
	            if (Globals.Input.CurrentIsDown(Buttons.DPadDown))
				{
					DownPressed();
				}
	            else if (Globals.Input.CurrentIsDown(Buttons.DPadUp))
				{
					UpPressed();
				}
				else if(Globals.Input.CurrentThumbPosition(Thumbstick.Left).Y > 0.5f)
				{
					UpPressed();
				}
				else if(Globals.Input.CurrentThumbPosition(Thumbstick.Left).Y < -0.5f)
				{
					DownPressed();
				}
					
	            // A and B count only on the frame they go down, so a held button acts once.
	            if(Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
				{
					ForwardPressed();
				}
	            else if(Globals.Input.CurrentIsDown(Buttons.B) && Globals.Input.PrevIsUp(Buttons.B))
				{
					BackwardPressed();
				}
			}
			else
			{
				// The player did not place, so there are no initials to edit; A moves on to the
				// next room and clears the run's score.
				ObjectFactory.ShowMessage(DisplayText.FinishLevel);
	            if(Globals.Input.CurrentIsDown(Buttons.A) && Globals.Input.PrevIsUp(Buttons.A))
				{
					StateService.TransitionRoom(nextRoom);
					ScoreKeeper.ResetScoreKeeper();
				}
			}
		}
		
		int FindPlayerHighScoreIndex()
		{
			// Returns the first slot whose score the result strictly beats; a tie does not place.
			// With scores 500, 400, 300 and a TotalScore of 350, it returns 2.
			for(int x = 0; x < score.Length; x++)
			{
				if(leaderboard == Leaderboard.EndlessNinjaCave || leaderboard == Leaderboard.EndlessTreeEternity || leaderboard == Leaderboard.EndlessFloatingPalace || leaderboard == Leaderboard.EndlessGreatLeap || leaderboard == Leaderboard.EndlessNinjaExodus || leaderboard == Leaderboard.EndlessPirates)
				{
					// Integer division: a HighestHeight of 1000 ranks as 62.
					if(ScoreKeeper.HighestHeight/16 > score[x])
					{
						return x;
					}
				}
				else
				{
					if(ScoreKeeper.TotalScore > score[x])
					{
						return x;
					}
				}
			}
			
			return 99;
		}
		
		/// <summary>
		/// Each saved slot is a "name,score" string split on the comma; Convert.ToInt32 throws if
		/// the score part is not a number. An unknown leaderboard returns early, leaving every
		/// score 0, every name null and tableName null.
		/// </summary>
		void ParseLeaderboard()
		{
			LeaderboardSave leaderboardSave;
			switch(leaderboard)
			{
				case Leaderboard.EndlessNinjaCave:
					leaderboardSave = Globals.SaveGame.EndlessNinjaCave;
					break;
				case Leaderboard.EndlessTreeEternity:
					leaderboardSave = Globals.SaveGame.EndlessTreeEternity;
					break;
				case Leaderboard.EndlessFloatingPalace:
					leaderboardSave = Globals.SaveGame.EndlessFloatingPalace;
					break;
				case Leaderboard.EndlessGreatLeap:
					leaderboardSave = Globals.SaveGame.EndlessGreatLeap;
					break;
				case Leaderboard.EndlessNinjaExodus:
					leaderboardSave = Globals.SaveGame.EndlessNinjaExodus;
					break;
				case Leaderboard.EndlessPirates:
					leaderboardSave = Globals.SaveGame.EndlessPirates;
					break;
				case Leaderboard.NinjaTraineeSamurai:
					leaderboardSave = Globals.SaveGame.NinjaTraineeSamurai;
					break;
				case Leaderboard.NinjaSamurai:
					leaderboardSave = Globals.SaveGame.NinjaSamurai;
					break;
				case Leaderboard.NinjaAssassinSamurai:
					leaderboardSave = Globals.SaveGame.NinjaAssassinSamurai;
					break;
				case Leaderboard.NinjaMasterSamurai:
					leaderboardSave = Globals.SaveGame.NinjaMasterSamurai;
					break;
				case Leaderboard.ScreamingNinjaSamurai:
					leaderboardSave = Globals.SaveGame.ScreamingNinjaSamurai;
					break;
				case Leaderboard.NinjaTraineeDemon:
					leaderboardSave = Globals.SaveGame.NinjaTraineeDemon;
					break;
				case Leaderboard.NinjaDemon:
					leaderboardSave = Globals.SaveGame.NinjaDemon;
					break;
				case Leaderboard.NinjaAssassinDemon:
					leaderboardSave = Globals.SaveGame.NinjaAssassinDemon;
					break;
				case Leaderboard.NinjaMasterDemon:
					leaderboardSave = Globals.SaveGame.NinjaMasterDemon;
					break;
				case Leaderboard.ScreamingNinjaDemon:
					leaderboardSave = Globals.SaveGame.ScreamingNinjaDemon;
					break;
				default:
					return;
			}
			
			tableName = leaderboardSave.Title;
			string[] fields = leaderboardSave.First.Split(",".ToCharArray());
			name[0] = fields[0];
			score[0] = Convert.ToInt32(fields[1]);
			fields = leaderboardSave.Second.Split(",".ToCharArray());
			name[1] = fields[0];
			score[1] = Convert.ToInt32(fields[1]);
			fields = leaderboardSave.Third.Split(",".ToCharArray());
			name[2] = fields[0];
			score[2] = Convert.ToInt32(fields[1]);
			fields = leaderboardSave.Fourth.Split(",".ToCharArray());
			name[3] = fields[0];
			score[3] = Convert.ToInt32(fields[1]);
			fields = leaderboardSave.Fifth.Split(",".ToCharArray());
			name[4] = fields[0];
			score[4] = Convert.ToInt32(fields[1]);
			fields = leaderboardSave.Sixth.Split(",".ToCharArray());
			name[5] = fields[0];
			score[5] = Convert.ToInt32(fields[1]);
			fields = leaderboardSave.Seventh.Split(",".ToCharArray());
			name[6] = fields[0];
			score[6] = Convert.ToInt32(fields[1]);
			fields = leaderboardSave.Eighth.Split(",".ToCharArray());
			name[7] = fields[0];
			score[7] = Convert.ToInt32(fields[1]);
			fields = leaderboardSave.Ninth.Split(",".ToCharArray());
			name[8] = fields[0];
			score[8] = Convert.ToInt32(fields[1]);
			fields = leaderboardSave.Tenth.Split(",".ToCharArray());
			name[9] = fields[0];
			score[9] = Convert.ToInt32(fields[1]);
		}
		
		void ReorderHighScores()
		{
			if(playerHighScoreIndex < score.Length)
			{
				// Shifts entries down from slot 8 to the player's slot, so the old slot 9 is
				// dropped. For a player index of 2, slots 9 to 3 take the values of 8 to 2 before
				// slot 2 is overwritten.
				for(int x = score.Length-2; x >= playerHighScoreIndex; x--)
				{
					score[x+1] = score[x];
					name[x+1] = name[x];
				}
			
				if(leaderboard == Leaderboard.EndlessNinjaCave || leaderboard == Leaderboard.EndlessTreeEternity || leaderboard == Leaderboard.EndlessFloatingPalace || leaderboard == Leaderboard.EndlessGreatLeap || leaderboard == Leaderboard.EndlessNinjaExodus || leaderboard == Leaderboard.EndlessPirates)
				{
					score[playerHighScoreIndex] = ScoreKeeper.HighestHeight/16;
				}
				else
				{			
					score[playerHighScoreIndex] = ScoreKeeper.TotalScore;
				}
			
				// Without stored initials the name starts empty and grows as letters are
				// confirmed; otherwise it starts with the first two stored letters.
				if(string.IsNullOrEmpty(Globals.LeaderboardInitials))
				{
					name[playerHighScoreIndex] = "";
				}
				else
				{
					name[playerHighScoreIndex] = Globals.LeaderboardInitials.Substring(0, 2);
				}
			}
		}
		
		void WriteToLeaderboard()
		{
			// The local is filled field by field and then stored as a whole into the matching
			// save-game slot below.
			LeaderboardSave leaderboardSave;
			
			leaderboardSave.Title = tableName;
			leaderboardSave.First = name[0] + "," + score[0].ToString();
			leaderboardSave.Second = name[1] + "," + score[1].ToString();
			leaderboardSave.Third = name[2] + "," + score[2].ToString();
			leaderboardSave.Fourth = name[3] + "," + score[3].ToString();
			leaderboardSave.Fifth = name[4] + "," + score[4].ToString();
			leaderboardSave.Sixth = name[5] + "," + score[5].ToString();
			leaderboardSave.Seventh = name[6] + "," + score[6].ToString();
			leaderboardSave.Eighth = name[7] + "," + score[7].ToString();
			leaderboardSave.Ninth = name[8] + "," + score[8].ToString();
			leaderboardSave.Tenth = name[9] + "," + score[9].ToString();
			
			switch(leaderboard)
			{
				case Leaderboard.EndlessNinjaCave:
					Globals.SaveGame.EndlessNinjaCave = leaderboardSave;
					break;
				case Leaderboard.EndlessTreeEternity:
					Globals.SaveGame.EndlessTreeEternity = leaderboardSave;
					break;
				case Leaderboard.EndlessFloatingPalace:
					Globals.SaveGame.EndlessFloatingPalace = leaderboardSave;
					break;
				case Leaderboard.EndlessGreatLeap:
					Globals.SaveGame.EndlessGreatLeap = leaderboardSave;
					break;
				case Leaderboard.EndlessNinjaExodus:
					Globals.SaveGame.EndlessNinjaExodus = leaderboardSave;
					break;
				case Leaderboard.EndlessPirates:
					Globals.SaveGame.EndlessPirates = leaderboardSave;
					break;
				case Leaderboard.NinjaTraineeSamurai:
					Globals.SaveGame.NinjaTraineeSamurai = leaderboardSave;
					// Samurai boards raise the unlock level to at least Demons and demon boards to
					// at least Pirates; an unlock level that is already higher is left unchanged.
					if(Globals.SaveGame.Unlocks < Unlocks.Demons)
						Globals.SaveGame.Unlocks = Unlocks.Demons;
					break;
				case Leaderboard.NinjaSamurai:
					Globals.SaveGame.NinjaSamurai = leaderboardSave;
					if(Globals.SaveGame.Unlocks < Unlocks.Demons)
						Globals.SaveGame.Unlocks = Unlocks.Demons;
					break;
				case Leaderboard.NinjaAssassinSamurai:
					Globals.SaveGame.NinjaAssassinSamurai = leaderboardSave;
					if(Globals.SaveGame.Unlocks < Unlocks.Demons)
						Globals.SaveGame.Unlocks = Unlocks.Demons;
					break;
				case Leaderboard.NinjaMasterSamurai:
					Globals.SaveGame.NinjaMasterSamurai = leaderboardSave;
					if(Globals.SaveGame.Unlocks < Unlocks.Demons)
						Globals.SaveGame.Unlocks = Unlocks.Demons;
					break;
				case Leaderboard.ScreamingNinjaSamurai:
					Globals.SaveGame.ScreamingNinjaSamurai = leaderboardSave;
					if(Globals.SaveGame.Unlocks < Unlocks.Demons)
						Globals.SaveGame.Unlocks = Unlocks.Demons;
					break;
				case Leaderboard.NinjaTraineeDemon:
					Globals.SaveGame.NinjaTraineeDemon = leaderboardSave;
					if(Globals.SaveGame.Unlocks < Unlocks.Pirates)
						Globals.SaveGame.Unlocks = Unlocks.Pirates;
					break;
				case Leaderboard.NinjaDemon:
					Globals.SaveGame.NinjaDemon = leaderboardSave;
					if(Globals.SaveGame.Unlocks < Unlocks.Pirates)
						Globals.SaveGame.Unlocks = Unlocks.Pirates;
					break;
				case Leaderboard.NinjaAssassinDemon:
					Globals.SaveGame.NinjaAssassinDemon = leaderboardSave;
					if(Globals.SaveGame.Unlocks < Unlocks.Pirates)
						Globals.SaveGame.Unlocks = Unlocks.Pirates;
					break;
				case Leaderboard.NinjaMasterDemon:
					Globals.SaveGame.NinjaMasterDemon = leaderboardSave;
					if(Globals.SaveGame.Unlocks < Unlocks.Pirates)
						Globals.SaveGame.Unlocks = Unlocks.Pirates;
					break;
				case Leaderboard.ScreamingNinjaDemon:
					Globals.SaveGame.ScreamingNinjaDemon = leaderboardSave;
					if(Globals.SaveGame.Unlocks < Unlocks.Pirates)
						Globals.SaveGame.Unlocks = Unlocks.Pirates;
					break;
				default:
					return;
			}
			
			// When Save returns anything but 1 on a non-endless board, and the guide is not
			// already showing, the storage device selector opens with SaveGame.AsyncSaveGame as
			// its callback.
			if(Globals.SaveGame.Save() != 1 && leaderboard != Leaderboard.EndlessNinjaCave && leaderboard != Leaderboard.EndlessTreeEternity && leaderboard != Leaderboard.EndlessFloatingPalace && leaderboard != Leaderboard.EndlessGreatLeap && leaderboard != Leaderboard.EndlessNinjaExodus && leaderboard != Leaderboard.EndlessPirates && !Guide.IsVisible)
			{
				Guide.BeginShowStorageDeviceSelector(SaveGame.AsyncSaveGame, null);
			}
		}
		
		void UpPressed()
		{
			// Letters wrap around, so holding up steps A, B, ... Z, A.
			if(elapsedTime > 0.2f)
			{
				nameEdit++;
				if(nameEdit > (int)'Z')  //Z
				{
					nameEdit = 65;  //A
				}
				elapsedTime = 0;
			}
		}
		
		void DownPressed()
		{
			if(elapsedTime > 0.2f)
			{
				nameEdit--;
				if(nameEdit < (int)'A')  //A
				{
					nameEdit = 90;  //Z
				}
				elapsedTime = 0;
			}
		}
		
		void BackwardPressed()
		{
			// Steps back one slot: the last confirmed letter becomes the one being edited again
			// and is cut off the stored name. With name "AB" at nameIndex 2, nameIndex becomes 1,
			// nameEdit becomes 'B' and name becomes "A". At slot 0 it does nothing.
			if(nameIndex != 0)
			{
				nameIndex--;
				nameEdit = (int)name[playerHighScoreIndex].ToCharArray()[nameIndex];
				name[playerHighScoreIndex] = name[playerHighScoreIndex].Substring(0, nameIndex);
				Globals.Audio.PlaySoundEffect("snd_click");
			}
		}
		
		/// <summary>
		/// Returns an empty string for an index outside 0 to 9. For the player's row it appends the
		/// letter being edited, so the display shows the confirmed letters followed by the current
		/// choice.
		/// </summary>
		public string GetName(int index)
		{
			if(index < 0 || index > name.Length-1)
			{
				return "";
			}
			
			if(index == playerHighScoreIndex)
			{
				return (name[index] + (char)nameEdit);
			}
			
			return name[index];
		}
		
		public string GetScore(int index)
		{
			// The check uses name.Length, which equals score.Length because the constructor sizes
			// both arrays to 10.
			if(index < 0 || index > name.Length-1)
			{
				return "";
			}
			
			return score[index].ToString();
		}
		
		public string GetTitle()
		{
			return tableName;
		}
		
		public Leaderboard GetLeaderboard()
		{
			return leaderboard;
		}
		
		/// <summary>
		/// A return value of 99 means the player did not place on the table.
		/// </summary>
		public int GetPlayerHighScoreIndex()
		{
			return playerHighScoreIndex;
		}
	}
}
