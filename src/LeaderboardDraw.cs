using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    #region Leaderboard Drawing Class
    public class LeaderboardDraw : DrawModule
    {
        public LeaderboardDraw(SceneItem owner, Texture2D sprite, SpriteFont font, Color color, LeaderboardUpdate update)
            : base(owner,sprite)
        {
            this.font = font;
            this.color = color;
            this.update = update;
        }

        public override void Draw(GameTime gameTime)
        {
            Globals.SpriteBatch.Draw(sprite, Vector2.Zero, null, blendColorAlpha,
                            0, Vector2.Zero, Vector2.One, SpriteEffects.None, depth);

            //Draw the title of the leaderboard.
            int dividerPos = update.GetTitle().IndexOf(':');
            // The title is split at ':' into two lines, each centred on x = 200, so "A: B" shows
            // "A" then "B". The title must contain ':', and the second line starts two characters
            // past it.
            offset = new Vector2(200, 10);
            offset.X -= font.MeasureString(update.GetTitle().Substring(0,dividerPos)).X * 0.5f;

            Globals.SpriteBatch.DrawString(font, update.GetTitle().Substring(0,dividerPos), offset, color, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);

            offset = new Vector2(200, 63);
            offset.X -= font.MeasureString(update.GetTitle().Substring(dividerPos + 2, update.GetTitle().Length - (dividerPos + 2))).X * 0.5f;

            Globals.SpriteBatch.DrawString(font, update.GetTitle().Substring(dividerPos + 2, update.GetTitle().Length - (dividerPos + 2)), offset, color, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);

            //Draw the scores, the player's new one (with the initials being entered) in red.
            offset = new Vector2(20, 66);
            for (int i = 0; i < 10; i++)
            {
                Color rowColor = color;
                // The player's new row is drawn red. When they made no row the index is 99 and no
                // row matches.
                if (i == update.GetPlayerHighScoreIndex())
                {
                    rowColor = Color.Red;
                }

                // Rows step 50 pixels down from 66, so the first is at 116 and the tenth at 566.
                offset.Y += 50;
                Globals.SpriteBatch.DrawString(font, (i + 1).ToString() +". ", offset, rowColor, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);
                Globals.SpriteBatch.DrawString(font, update.GetName(i), new Vector2(offset.X + 40, offset.Y), rowColor, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);
                // Scores sit 4 pixels higher than the rank and name.
                Globals.SpriteBatch.DrawString(font, update.GetScore(i), new Vector2(offset.X + 140, offset.Y - 4), rowColor, 0, Vector2.Zero,
                                     1, SpriteEffects.None, .9f);
            }
        }

        private LeaderboardUpdate update;

        private SpriteFont font;
        private Color color;
        private Vector2 offset;
    }
    #endregion
}
