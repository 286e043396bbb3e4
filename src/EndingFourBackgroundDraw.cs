/*
 * Draws a tiled backdrop for an ending screen in one of two modes and fades in the final score
 * over it. The plain mode stacks three copies of the sprite vertically; the waterfall mode draws a
 * half-transparent still column plus a second column that scrolls downward. Every Draw call also
 * steps a small text state machine: wait one second, fade the score in over one second, then keep
 * it fully shown. The score string is built once in the constructor, so later score changes are
 * not shown.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
   public class EndingFourBackgroundDraw : DrawModule
   {
       private bool waterfallDraw;
       private int numberOfTiles;
       private float waterfallOffset;
       private SpriteFont font;
       private Vector2 fontPosition1;
       string text1;
       float centerText1;
       float textTimer;
       int textIndex;
       public EndingFourBackgroundDraw(SceneItem owner, Texture2D sprite, bool waterfallDraw)
           : base(owner, sprite)
       {
           font = Globals.Content.Load<SpriteFont>("Fonts\\Jenkins");
           text1 = "Final Score: " + ScoreKeeper.TotalScore;
           // Centers the text on x = 200: text measuring 120 pixels wide starts at 140.
           centerText1 = 200 - font.MeasureString(text1).X * .5f;
           fontPosition1 = new Vector2(centerText1, 200);

           textIndex = 0;
           textTimer = 0;

           this.waterfallDraw = waterfallDraw;
           // Plain mode sits at depth 1; waterfall mode uses depth .99 and alpha 125, so under the
           // game's back-to-front sorting it draws over the plain backdrop and lets it show
           // through.
           if (!waterfallDraw)
           {
               numberOfTiles = 3;
               depth = 1;
           }
           else
           {
               blendColorAlpha = new Color(Color.White, 125);
               numberOfTiles = 4;
               waterfallOffset = 0f;
               depth = .99f;
           }
       }

       public override void Draw(GameTime gameTime)
       {
           Vector2 tileCoordinates = Vector2.Zero;
           if (!waterfallDraw)
           {
               for (int i = 0; i < numberOfTiles; i++)
               {
                   // Tiles are spaced a fixed 200 pixels apart, regardless of the sprite's height.
                   tileCoordinates = new Vector2(owner.AbsoloutePosition.X, owner.AbsoloutePosition.Y + (i * 200));
                   Globals.SpriteBatch.Draw(sprite, tileCoordinates, null, blendColorAlpha, 0, spriteOrigin, scale, mirroring, depth);
               }
           }
           else
           {
               tileCoordinates.X = owner.AbsoloutePosition.X - 4;
               tileCoordinates.Y = owner.AbsoloutePosition.Y;
               // Starting at -1 adds one tile above the owner so the column has no gap at its top
               // edge.
               for (int i = -1; i < numberOfTiles; i++)
               {
                   tileCoordinates.Y = owner.AbsoloutePosition.Y + (i * sprite.Height);
                   Globals.SpriteBatch.Draw(sprite, tileCoordinates, null, blendColorAlpha, 0, spriteOrigin, scale, SpriteEffects.FlipHorizontally, depth);
               }

               // Scrolls at 150 pixels per second, wrapped back once it passes the sprite height.
               waterfallOffset += 150 * (float)gameTime.ElapsedGameTime.TotalSeconds;
               if (waterfallOffset > sprite.Height)
               {
                   waterfallOffset -= sprite.Height;
               }

               // Doubling gives an effective 300 pixels per second, and the modulo keeps the
               // result within one tile: with height 200 and waterfallOffset 150, offset is 100.
               float offset = (waterfallOffset * 2) % sprite.Height;
               tileCoordinates.X = owner.AbsoloutePosition.X + 8;
               for (int i = -1; i < numberOfTiles; i++)
               {
                   // This column's Y comes only from the scroll offset, not from the owner's Y, so
                   // it scrolls in screen space.
                   tileCoordinates.Y = offset + (i * sprite.Height);
                   Globals.SpriteBatch.Draw(sprite, tileCoordinates, null, blendColorAlpha, 0, spriteOrigin, scale, mirroring, depth);
               }
           }

           float percentFramed;
           // textIndex 0 waits one second, 1 fades in, and 2 draws steadily; no case advances past
           // 2.
           switch (textIndex)
           {
               case 0:
                   textTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                   if (textTimer > 1)
                   {
                       textTimer = 0;
                       textIndex++;
                   }
                   break;
               case 1:
                   textTimer += (float)gameTime.ElapsedGameTime.TotalSeconds;
                   if (textTimer < 1)
                   {
                       // Dividing by 1 makes the alpha the fraction of the one-second fade: 0.4 s
                       // elapsed gives 40 percent opacity.
                       percentFramed = textTimer / 1;
                       Globals.SpriteBatch.DrawString(font, text1, fontPosition1, new Color(Color.Red, percentFramed), 0, spriteOrigin, 1, mirroring, 0);
                       // Four black copies shifted one pixel diagonally outline the red text; at
                       // depth .01 they sort behind the red copy at depth 0.
                       Globals.SpriteBatch.DrawString(font, text1, fontPosition1 + Vector2.One, new Color(Color.Black, percentFramed), 0, spriteOrigin, 1, mirroring, .01f);
                       Globals.SpriteBatch.DrawString(font, text1, fontPosition1 - Vector2.One, new Color(Color.Black, percentFramed), 0, spriteOrigin, 1, mirroring, .01f);
                       Globals.SpriteBatch.DrawString(font, text1, new Vector2(fontPosition1.X + 1, fontPosition1.Y - 1), new Color(Color.Black, percentFramed), 0, spriteOrigin, 1, mirroring, .01f);
                       Globals.SpriteBatch.DrawString(font, text1, new Vector2(fontPosition1.X - 1, fontPosition1.Y + 1), new Color(Color.Black, percentFramed), 0, spriteOrigin, 1, mirroring, .01f);
                   }
                   else
                   {
                       // The frame that ends the fade draws fully opaque so the text does not
                       // flicker before state 2 takes over.
                       Globals.SpriteBatch.DrawString(font, text1, fontPosition1, Color.Red, 0, spriteOrigin, 1, mirroring, 0);
                       Globals.SpriteBatch.DrawString(font, text1, fontPosition1 + Vector2.One, Color.Black, 0, spriteOrigin, 1, mirroring, .01f);
                       Globals.SpriteBatch.DrawString(font, text1, fontPosition1 - Vector2.One, Color.Black, 0, spriteOrigin, 1, mirroring, .01f);
                       Globals.SpriteBatch.DrawString(font, text1, new Vector2(fontPosition1.X + 1, fontPosition1.Y - 1), Color.Black, 0, spriteOrigin, 1, mirroring, .01f);
                       Globals.SpriteBatch.DrawString(font, text1, new Vector2(fontPosition1.X - 1, fontPosition1.Y + 1), Color.Black, 0, spriteOrigin, 1, mirroring, .01f);
                       textTimer = 0;
                       textIndex++;
                   }
                   break;
               case 2:
                   Globals.SpriteBatch.DrawString(font, text1, fontPosition1, Color.Red, 0, spriteOrigin, 1, mirroring, 0);
                   Globals.SpriteBatch.DrawString(font, text1, fontPosition1 + Vector2.One, Color.Black, 0, spriteOrigin, 1, mirroring, .01f);
                   Globals.SpriteBatch.DrawString(font, text1, fontPosition1 - Vector2.One, Color.Black, 0, spriteOrigin, 1, mirroring, .01f);
                   Globals.SpriteBatch.DrawString(font, text1, new Vector2(fontPosition1.X + 1, fontPosition1.Y - 1), Color.Black, 0, spriteOrigin, 1, mirroring, .01f);
                   Globals.SpriteBatch.DrawString(font, text1, new Vector2(fontPosition1.X - 1, fontPosition1.Y + 1), Color.Black, 0, spriteOrigin, 1, mirroring, .01f);
                   break;
           }
       }
   }
}
