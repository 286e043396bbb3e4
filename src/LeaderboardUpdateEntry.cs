/*
 * Appends the chosen character to the player's leaderboard name; once nameIndex reaches 3, the
 * name is stored globally and written out.
 */
namespace NinjaGuardian
{
	public partial class LeaderboardUpdate
	{
		void ForwardPressed()
		{
			name[playerHighScoreIndex] += (char)nameEdit;
			nameIndex++;
			Globals.Audio.PlaySoundEffect("snd_click");
			
			if(nameIndex < 3)
			{
				nameEdit = 65; //A
			}
			else
			{
				Globals.LeaderboardInitials = name[playerHighScoreIndex];
				WriteToLeaderboard();
				playerHighScoreIndex = 99;
			}
		}
	}
}
