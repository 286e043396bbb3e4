/*
 * Draws the ending screen: a background stretched to 400 by 720, and three centred score lines
 * that fade in one after another. The constructor computes a completion time bonus and writes the
 * final total into ScoreKeeper, so constructing this module changes the score. Draw advances a
 * textIndex state machine timed by elapsedTime. Stage 0 waits fadeTime plus one second. Stages 1
 * to 3 each fade in one more line over fadeTime while redrawing the earlier lines solid. Stage 4
 * holds all three lines. DrawText outlines each red line with four black copies offset by one
 * unit.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    public class EndingOneBackgroundDraw : DrawModule
    {
        SpriteFont font;
        int completionTimeBonus, scoreBeforeBonus;

        Vector2 textPos1, textPos2, textPos3;
        string text1, text2, text3;
        float textTimer;

        int textIndex;
        float elapsedTime;

        public EndingOneBackgroundDraw(SceneItem owner, Texture2D sprite, float fadeTime) : base(owner, sprite) 
        {
            // Stretches the sprite to 400 by 720; a 200 unit wide texture gets an X scale of 2.
            scale.X = 400f / sprite.Width;
            scale.Y = 720f / sprite.Height;
            depth = 1;

            font = Globals.Content.Load<SpriteFont>("Fonts\\Jenkins");

            scoreBeforeBonus = ScoreKeeper.BeginningScore;
            // The bonus falls linearly from 1000 at zero time to 0 at 1200 and is clamped so it is
            // never negative; a CompletionTime of 300 gives (1 - 0.25) * 1000 = 750.
            completionTimeBonus = Math.Max((int)((1f - ScoreKeeper.CompletionTime / 1200f) * 1000f), 0);
            // The total is rebuilt from BeginningScore, so constructing this twice overwrites the
            // total rather than adding the bonus again.
            ScoreKeeper.TotalScore = ScoreKeeper.BeginningScore + completionTimeBonus;

            textTimer = fadeTime;
            textIndex = 0;
            elapsedTime = 0;

            text1 = "Arcade Score: " + scoreBeforeBonus;

            text2 = ScoreKeeper.CompletionTimeString;
            text3 = "Time Bonus: " + completionTimeBonus;

            // 200 is half of the 400 wide background, so each line is centred by subtracting half
            // its measured width.
            float middle = 200;
            float measurement;

            measurement = font.MeasureString(text1).X * 0.5f;
            textPos1 = new Vector2(middle - measurement, 200);

            measurement = font.MeasureString(text2).X * 0.5f;
            textPos2 = new Vector2(middle - measurement, 250);

            measurement = font.MeasureString(text3).X * 0.5f;
            textPos3 = new Vector2(middle - measurement, 300);
        }



        /// <summary>
        /// Called to draw the display.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            // depth is reset because the previous Draw left it at 0.1 for the text.
            depth = 1;

            //Draw the background
            Globals.SpriteBatch.Draw(sprite, owner.AbsoloutePosition, null, blendColorAlpha, 0, spriteOrigin, scale, mirroring, depth);
            // DrawText reads this shared depth field, so the text is drawn at 0.1 rather than at
            // the background's 1.
            depth = 0.1f;

            switch (textIndex)
            {
                case 0:
                    elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // This is an initial pause: with fadeTime 1, the first line starts appearing
                    // after 2 seconds.
                    if (elapsedTime > textTimer + 1)
                    {
                        textIndex++;
                        elapsedTime = 0;
                    }
                    break;

                case 1:
                    elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (elapsedTime < textTimer)
                    {
                        // Alpha ramps linearly: with fadeTime 2 and elapsed 0.5, alpha is 0.25.
                        float alpha = Math.Min(elapsedTime / textTimer, 1);
                        DrawText(text1, textPos1, alpha);
                    }
                    else
                    {
                        // On the frame the fade ends, the line is drawn solid and the clock is
                        // zeroed for the next stage; a fadeTime of 0 skips straight to this
                        // branch.
                        DrawText(text1, textPos1, 1);
                        elapsedTime = 0;
                        textIndex++;
                    }
                    break;

                case 2:
                    // SpriteBatch keeps nothing between frames, so lines already shown must be
                    // drawn again every frame.
                    DrawText(text1, textPos1, 1);

                    elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (elapsedTime < textTimer)
                    {
                        float alpha = Math.Min(elapsedTime / textTimer, 1);
                        DrawText(text2, textPos2, alpha);
                    }
                    else
                    {
                        DrawText(text2, textPos2, 1);
                        elapsedTime = 0;
                        textIndex++;
                    }
                    break;

                case 3:
                    DrawText(text1, textPos1, 1);
                    DrawText(text2, textPos2, 1);

                    elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (elapsedTime < textTimer)
                    {
                        float alpha = Math.Min(elapsedTime / textTimer, 1);
                        DrawText(text3, textPos3, alpha);
                    }
                    else
                    {
                        DrawText(text3, textPos3, 1);
                        elapsedTime = 0;
                        textIndex++;
                    }
                    break;

                // Final state: no counter advances, and all three lines stay solid for as long as
                // this module draws.
                case 4:
                    DrawText(text1, textPos1, 1);
                    DrawText(text2, textPos2, 1);
                    DrawText(text3, textPos3, 1);
                    break;
            }
        }

        private void DrawText(string text, Vector2 position, float alpha)
        {
            // The red text uses the shared depth, and each black copy uses depth + 0.01, so the
            // outline sits on a separate layer.
            Globals.SpriteBatch.DrawString(font, text, position,
                new Color(Color.Red, alpha), 0, spriteOrigin, 1, mirroring, depth);

            //Draw outline of the text in a black font.
            Globals.SpriteBatch.DrawString(font, text, position + Vector2.One,
                new Color(Color.Black, alpha), 0, spriteOrigin, 1, mirroring, depth + 0.01f);
            // Together with the copies before and after it, these four diagonal offsets of one
            // unit surround the glyphs with an outline.
            Globals.SpriteBatch.DrawString(font, text, position - Vector2.One,
                new Color(Color.Black, alpha), 0, spriteOrigin, 1, mirroring, depth + 0.01f);
            Globals.SpriteBatch.DrawString(font, text, new Vector2(position.X + 1, position.Y - 1),
                new Color(Color.Black, alpha), 0, spriteOrigin, 1, mirroring, depth + 0.01f);
            Globals.SpriteBatch.DrawString(font, text, new Vector2(position.X - 1, position.Y + 1),
                new Color(Color.Black, alpha), 0, spriteOrigin, 1, mirroring, depth + 0.01f);
        }
    }
}
