/*
 * Keeps game-wide score and statistics in static fields that gameplay code updates through event
 * methods and that screens read through properties and preformatted strings. Level scoring works
 * by snapshot: StartNewLevel and FinishLevel copy currentScore into beginningScore, and
 * RestartLevel rolls currentScore back to it, so points gained in a failed attempt are dropped.
 * Each enemy kill or platform hit scores its base points times scoreMultiplier times a chain
 * multiplier, and the chain then grows by one. totalScore is a separate sum, changed only through
 * AddToTotalScore, its setter and ResetScoreKeeper.
 */
using System.Linq;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public static class ScoreKeeper
    {
        static int currentScore = 0;
        static int beginningScore = 0;
        /// <summary>
        /// Scales every kill and platform score; it changes only through ScoreMultiplier and
        /// ResetScoreKeeper.
        /// </summary>
        static int scoreMultiplier = 1;
        static float completionTime = 0;
        static int numberOfDeaths = 0;
        static int platformsHit = 0;
        static int enemiesKilled = 0;
        static int numberOfAttacks = 0;
        static float highestFallDistance = 0;
        /// <summary>
        /// Chain multiplier: starts at 1 and grows after each kill or platform hit until
        /// RestartLevel, ResetScoreKeeper or the setter changes it.
        /// </summary>
        static int platformMultiplier = 1;
        /// <summary>
        /// Stored as a whole number, because UpdateHighestHeight truncates.
        /// </summary>
        static int highestHeight = 0;
        const int ENEMY_KILLED_SCORE = 3, PLATFORM_HIT_SCORE = 1;
        static int totalScore = 0;

        //Starts the beginning point of the scores from here
        public static void StartNewLevel()
        {
            beginningScore = currentScore;
        }

        //Sets up the score so that only gathered points within the level count for the level
        public static void FinishLevel()
        {
            beginningScore = currentScore;
        }

        //Resets the variables donated to the current level.
        public static void RestartLevel()
        {
            platformMultiplier = 1;
            // Deaths, kills, attacks and other counters are not rolled back, so they count across
            // all attempts.
            currentScore = beginningScore;
            highestHeight = 0;
        }

        //Updates the needed variables that involves the number of enemies killed.
        public static void EnemyKilled()
        {
            ++enemiesKilled;
            // Points are added before the chain grows; e.g. scoreMultiplier 2 and chain 2 give 3 *
            // 2 * 2 = 12, leaving the chain at 3.
            currentScore += ENEMY_KILLED_SCORE * scoreMultiplier * platformMultiplier;
            ++platformMultiplier;
        }

        //Update the needed variables that involves the number of platforms hit.
        public static void PlatformHit()
        {
            ++platformsHit;
            // e.g. a first platform with scoreMultiplier 1 scores 1 * 1 * 1 = 1 and raises the
            // chain to 2.
            currentScore += PLATFORM_HIT_SCORE * scoreMultiplier * platformMultiplier;
            ++platformMultiplier;
        }

        public static void NinjaDeath()
        {
            ++numberOfDeaths;
        }

        public static void NinjaAttacked()
        {
            ++numberOfAttacks;
        }

        //Update the variable that holds the highest distance ninja fell from a platform without touching ground.
        public static void UpdateHighestFallDistance(float possibleHighest)
        {
            // Only a larger value replaces the stored one; equal or smaller values are ignored.
            if (highestFallDistance < possibleHighest)
            {
                highestFallDistance = possibleHighest;
            }
        }

        //Update the highest you are in the level
        public static void UpdateHighestHeight(float possibleHighest)
        {
            if (possibleHighest > highestHeight)
            {
                // The fraction is dropped, e.g. 130.9 is stored as 130; a later 130.5 passes the
                // test but stores 130 again.
                highestHeight = (int)possibleHighest;
            }
        }

        //Update the timer that lets the player know how fast they completed the level/ game.
        public static void UpdateCompletionTime(GameTime gameTime)
        {
            // Adds up on every call and is cleared only by ResetScoreKeeper, so it keeps running
            // across levels and restarts.
            completionTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
        }

        public static void AddToTotalScore(int score)
        {
            totalScore += score;
        }

        public static void ResetScoreKeeper()
        {
            currentScore = 0;
            beginningScore = 0;
            totalScore = 0;
            scoreMultiplier = 1;
            completionTime = 0;
            numberOfDeaths = 0;
            platformsHit = 0;
            enemiesKilled = 0;
            numberOfAttacks = 0;
            highestFallDistance = 0;
            platformMultiplier = 1;
            highestHeight = 0;
        }

        public static int CurrentScore
        {
            get { return currentScore; }
            set { currentScore = value; }
        }

        public static int BeginningScore
        {
            get { return beginningScore; }
        }

        public static int NumberOfDeaths
        {
            get { return numberOfDeaths; }
        }

        public static int PlatformsHit
        {
            get { return platformsHit; }
        }

        public static int EnemiesKilled
        {
            get { return enemiesKilled; }
        }

        public static int NumberOfAttacks
        {
            get { return numberOfAttacks; }
        }

        public static float AttackPercentage
        {
            get 
            {
                // With no attacks yet, returns 0 rather than dividing by zero.
                if (numberOfAttacks == 0)
                {
                    return 0;
                }
                else
                {
                    // Kills per attack as a percentage; e.g. 3 kills in 4 attacks give 75, and the
                    // result exceeds 100 if kills outnumber attacks.
                    return ((float)enemiesKilled / (float)numberOfAttacks)*100;
                }
            }
        }

        public static int HighestHeight
        {
            get { return highestHeight; }
            set { highestHeight = value; }
        }

        public static float CompletionTime
        {
            get { return completionTime; }
        }

        public static float HighestFallDistance
        {
            get { return highestFallDistance; }
        }

        public static int ScoreMultiplier
        {
            get { return scoreMultiplier; }
            set { scoreMultiplier = value; }
        }

        public static int TotalScore
        {
            get { return totalScore; }
            set { totalScore = value; }
        }

        public static int PlatformMultiplier
        {
            get { return platformMultiplier; }
            set { platformMultiplier = value; }
        }

        public static string CurrentScoreString
        {
            get { return "Current Score: " + currentScore.ToString(); }
        }

        public static string BeginningScoreString
        {
            get { return "Beginning Score: " + beginningScore.ToString(); }
        }

        public static string ScoreMultiplierString
        {
            get { return "Score Multiplier: " + (scoreMultiplier).ToString(); }
        }

        public static string CompletionTimeString
        {
            // Minutes, then seconds padded to two digits; e.g. 125.7 seconds gives "2:05".
            get { return "Completion Time: " + ((int)(completionTime / 60)).ToString("#0") + ":"
                + ((int)(completionTime % 60)).ToString("00"); }
        }

        public static string NumberOfDeathsString
        {
            get { return "Number of Deaths: " + numberOfDeaths.ToString(); }
        }

        public static string PlatformsHitString
        {
            get { return "Platforms Hit: " + platformsHit.ToString(); }
        }

        public static string EnemiesKilledString
        {
            get { return "Enemies Killed: " + enemiesKilled.ToString(); }
        }

        public static string NumberOfAttacksString
        {
            get { return "Number of Attacks: " + numberOfAttacks.ToString(); }
        }

        public static string HighestFallDistanceString
        {
            get { return "Highest Fall Distance: " + highestFallDistance.ToString(); }
        }

        public static string AttackPercentageString
        {
            get 
            {
                // Shows 100.00% whenever kills exceed attacks or equal a nonzero attack count,
                // which caps the display; with no attacks and no kills it falls through to
                // "00.00%".
                if (numberOfAttacks == enemiesKilled && numberOfAttacks != 0 || numberOfAttacks < enemiesKilled)
                {
                    return "100.00%";
                }
                else
                {
                    // e.g. 1 kill in 3 attacks gives "33.33%".
                    return AttackPercentage.ToString("00.00") + "%";
                }
            }
        }

        public static string PlatformMultiplierString
        {
            get { return "Platform Multiplier: " + (platformMultiplier).ToString() + "X"; }
        }

        public static string HighestHeightString
        {
            // Integer division by 16, so e.g. a stored height of 50 shows as 3.
            get { return "Height: " + (highestHeight / 16).ToString(); }
        }

        public static string TotalScoreString
        {
            get { return "Total Score: " + totalScore.ToString(); }
        }
    }
}
