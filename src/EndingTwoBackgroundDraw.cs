using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Draws the ending background or castle and the enemies killed text.
    /// </summary>
    public class EndingTwoBackgroundDraw : DrawModule
    {
        private SpriteFont font;
        private Vector2 textPos1;
        private Vector2 textPos2;
        private string text1;
        private string text2;
        private float textTimer;
        private int textIndex;
        private float elapsedTime;
        private bool castleDraw;
        private bool displayScoreText;

        private int numberOfTiles;

        /// <summary>
        /// castleDraw stacks the sprite down the screen instead of plain 200 px tiles.
        /// displayScoreText enables the fade-in text.
        /// </summary>
        public EndingTwoBackgroundDraw(SceneItem owner, Texture2D sprite, float fadeTime, bool castleDraw, bool displayScoreText)
            : base(owner, sprite)
        {
            font = Globals.Content.Load<SpriteFont>("Fonts\\Jenkins");

            textTimer = fadeTime;
            textIndex = 0;
            elapsedTime = 0.0f;

            // Read once here, so later changes to the counts are not shown.
            text1 = ScoreKeeper.EnemiesKilledString;
            text2 = "Accuracy: " + ScoreKeeper.AttackPercentageString;
            float textX = 200.0f - font.MeasureString(text1).X * 0.5f;
            textPos1 = new Vector2(textX, 200.0f);
            textX = 200.0f - font.MeasureString(text2).X * 0.5f;
            textPos2 = new Vector2(textX, 250.0f);

            this.displayScoreText = displayScoreText;

            this.castleDraw = castleDraw;
            if (castleDraw == false)
            {
                numberOfTiles = 5;
                depth = 1.0f;
            }
            else
            {
                // Enough tiles to pass the screen bottom; e.g. a height of 720 and a 200 px sprite
                // give 720 / 200 + 1 = 4. A zero-height sprite throws here.
                numberOfTiles = Globals.SCREEN_HEIGHT / sprite.Height + 1;
                depth = 0.7f;
            }
        }

        /// <summary>
        /// Draws the background or the castle and, if enabled, fades in the enemies killed text.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (castleDraw == false)
            {
                // Set every frame because the text below changes depth to 0.1.
                depth = 1.0f;
                //draw the "tiles"
                for (int i = 0; i < numberOfTiles; i++)
                {
                    // Five tiles 200 px apart, starting 100 above the owner, span 1000 px.
                    Vector2 position = new Vector2(owner.AbsoloutePosition.X, owner.AbsoloutePosition.Y - 100.0f + i * 200);
                    Globals.SpriteBatch.Draw(sprite, position, null, blendColorAlpha,
                        0.0f, spriteOrigin, scale, mirroring, depth);
                }
            }
            else
            {
                depth = 0.7f;
                //draw the castle down the screen
                for (int i = 0; i < numberOfTiles; i++)
                {
                    // Tiles step by the texture's own height, so they abut only when drawn
                    // unscaled.
                    Vector2 position = new Vector2(owner.AbsoloutePosition.X, owner.AbsoloutePosition.Y + i * sprite.Height);
                    Globals.SpriteBatch.Draw(sprite, position, null, blendColorAlpha,
                        0.0f, spriteOrigin, scale, mirroring, depth);
                }
            }

            if (displayScoreText == true)
            {
                depth = 0.1f;

                switch (textIndex)
                {
                    //wait a little before printing
                    case 0:
                        elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        // Waits fadeTime plus one second before the first line.
                        if (elapsedTime > textTimer + 1.0f)
                        {
                            ++textIndex;
                            elapsedTime = 0.0f;
                        }
                        break;

                    //fade in text 1
                    case 1:
                        elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        // With a fadeTime of zero the else branch runs at once, so the division is
                        // never by zero.
                        if (elapsedTime < textTimer)
                        {
                            float fade = Math.Min((elapsedTime) / (textTimer), 1.0f);
                            DrawText(text1, textPos1, fade);
                        }
                        else
                        {
                            DrawText(text1, textPos1, 1.0f);
                            elapsedTime = 0.0f;
                            ++textIndex;
                        }
                        break;

                    //fade in text 2
                    case 2:
                        DrawText(text1, textPos1, 1.0f);
                        elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (elapsedTime < textTimer)
                        {
                            float fade = Math.Min((elapsedTime) / (textTimer), 1.0f);
                            DrawText(text2, textPos2, fade);
                        }
                        else
                        {
                            DrawText(text2, textPos2, 1.0f);
                            elapsedTime = 0.0f;
                            ++textIndex;
                        }
                        break;

                    //just print both without fading
                    case 3:
                        DrawText(text1, textPos1, 1.0f);
                        DrawText(text2, textPos2, 1.0f);
                        break;
                }
            }
        }

        /// <summary>
        /// Draws a single line of text.
        /// </summary>
        private void DrawText(string text, Vector2 position, float alpha)
        {
            //draw drop shadow
            Globals.SpriteBatch.DrawString(font, text, position, new Color(Color.Red, alpha),
                0.0f, spriteOrigin, 1.0f, mirroring, depth);
            // Black copies a pixel off diagonally at depth plus 0.01 outline the red text.
            Globals.SpriteBatch.DrawString(font, text, position + Vector2.One, new Color(Color.Black, alpha),
                0.0f, spriteOrigin, 1.0f, mirroring, depth + 0.01f);
            Globals.SpriteBatch.DrawString(font, text, position - Vector2.One, new Color(Color.Black, alpha),
                0.0f, spriteOrigin, 1.0f, mirroring, depth + 0.01f);
            Globals.SpriteBatch.DrawString(font, text, new Vector2(position.X + 1, position.Y - 1), new Color(Color.Black, alpha),
                0.0f, spriteOrigin, 1.0f, mirroring, depth + 0.01f);
            Globals.SpriteBatch.DrawString(font, text, new Vector2(position.X - 1, position.Y + 1), new Color(Color.Black, alpha),
                0.0f, spriteOrigin, 1.0f, mirroring, depth + 0.01f);

        }
    }
}
