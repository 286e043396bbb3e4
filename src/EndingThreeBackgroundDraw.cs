/*
 * Draws a vertical run of background tiles, or of tree trunk frames, under the owner and, when
 * enabled, fades in two lines reporting the falls and their score penalty. The constructor charges
 * the penalty to the total score and lays out the text. Draw renders the tiles every frame, then
 * steps a small text state machine driven by elapsed time. The shared depth field is rewritten
 * before each group, so tiles and text sit at different layers.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    /// <summary>
    /// Draws the ending background and the falls penalty text.
    /// </summary>
    public class EndingThreeBackgroundDraw : DrawModule
    {
        private SpriteFont font;
        private int fallsPenalty;
        private Vector2 textPos1;
        private Vector2 textPos2;
        private string text1;
        private string text2;
        /// <summary>
        /// Seconds each fade takes; the first line also waits this long plus one second before it
        /// starts.
        /// </summary>
        private float textTimer;
        /// <summary>
        /// Text state: 0 waiting, 1 fading the first line, 2 fading the second line, 3 both shown
        /// at full alpha.
        /// </summary>
        private int textIndex;
        private float elapsedTime;
        private bool treeDraw;
        private bool displayScoreText;

        private int numberOfTiles;

        //frame data when drawing tree
        private int[] frameArray;

        public EndingThreeBackgroundDraw(SceneItem owner, Texture2D sprite, float fadeTime, bool treeDraw, bool displayScoreText)
            : base(owner, sprite)
        {
            font = Globals.Content.Load<SpriteFont>("Fonts\\Jenkins");

            // Each fall costs 100 points, e.g. 3 falls give a penalty of -300 and the line "Falls
            // Penalty: -300".
            fallsPenalty = ScoreKeeper.NumberOfDeaths * -100;
            // The penalty reaches the total score only when the text is shown, so a background
            // built without text leaves the score unchanged.
            ScoreKeeper.TotalScore += displayScoreText ? fallsPenalty : 0;

            textTimer = fadeTime;
            textIndex = 0;
            elapsedTime = 0.0f;

            text1 = "Falls: " + ScoreKeeper.NumberOfDeaths;
            text2 = "Falls Penalty: " + fallsPenalty;
            // Centers each line on x = 200 by subtracting half its measured width.
            float textX = 200.0f - font.MeasureString(text1).X * 0.5f;
            textPos1 = new Vector2(textX, 200.0f);
            textX = 200.0f - font.MeasureString(text2).X * 0.5f;
            textPos2 = new Vector2(textX, 250.0f);

            this.displayScoreText = displayScoreText;

            this.treeDraw = treeDraw;
            if (treeDraw == false)
            {
                numberOfTiles = 5;
                depth = 1.0f;
            }
            else
            {
                numberOfTiles = 12;
                depth = 0.9f;

                //fill frame array
                frameArray = new int[numberOfTiles];
                for (int i = 0; i < numberOfTiles; i++)
                {
                    // Source columns 32 pixels wide cycle through eight frames: tile 0 uses x 0,
                    // tile 7 uses x 224, and tile 8 returns to x 0.
                    frameArray[i] = (i % 8) * 32;
                }
            }
        }

        /// <summary>
        /// Draws the background and, if enabled, fades in the falls text.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            if (treeDraw == false)
            {
                // Depth is set again each frame because the text drawing below changes it to 0.1.
                depth = 1.0f;
                //draw the "tiles"
                for (int i = 0; i < numberOfTiles; i++)
                {
                    // Five copies 200 pixels apart, starting 100 pixels above the owner.
                    Vector2 position = new Vector2(owner.AbsoloutePosition.X, owner.AbsoloutePosition.Y - 100.0f + i * 200);
                    Globals.SpriteBatch.Draw(sprite, position, null, blendColorAlpha,
                        0.0f, spriteOrigin, scale, mirroring, depth);
                }
            }
            else
            {
                depth = 0.7f;
                //draw the "tiles"
                for (int i = 0; i < numberOfTiles; i++)
                {
                    // Twelve 32x64 trunk frames stacked 64 pixels apart, starting 40 pixels above
                    // the owner.
                    Vector2 position = new Vector2(owner.AbsoloutePosition.X, owner.AbsoloutePosition.Y - 40.0f + i * 64);
                    Rectangle trunkFrame = new Rectangle(frameArray[i], 0, 32, 64);
                    Globals.SpriteBatch.Draw(sprite, position, trunkFrame, blendColorAlpha,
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
                        // Waits textTimer plus one second, e.g. 3 seconds for a 2-second fade.
                        if (elapsedTime > textTimer + 1.0f)
                        {
                            ++textIndex;
                            elapsedTime = 0.0f;
                        }
                        break;

                    //fade in text 1
                    case 1:
                        elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (elapsedTime < textTimer)
                        {
                            // Alpha rises linearly, e.g. 0.5 seconds into a 2-second fade gives
                            // 0.25.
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
                        // The finished first line keeps drawing at full alpha while the second
                        // line fades in.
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
            // Four black copies, each offset one pixel diagonally and drawn at a depth 0.01
            // greater than the red text, form an outline with the same alpha.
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
