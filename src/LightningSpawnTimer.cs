/*
 * Timer action that spawns a lightning bolt and re-arms its own timer with a random delay. Each
 * call creates a scene item under the root at a random X near the top, gives it one of three bolt
 * textures and a play-once animation, and attaches a short timer carrying a DestroyTimerModule. It
 * also plays a thunder sound.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace NinjaGuardian
{
    public class LightningSpawnTimer : TimerModule
    {
        float interval;
        float range;

        public LightningSpawnTimer(SceneItem owner, Timer timer, float interval, float range)
            : base(owner, timer)
        {
            this.interval = interval;
            this.range = range;
        }

        public override void Execute()
        {
            // NextDouble is in [0, 1), so X falls in [-150, 200), e.g. 0.5 gives -150 + 175 = 25;
            // Y is fixed at -734.
            SceneItem lightning = new SceneItem(Globals.Game, new Vector2(-150.0f + (float)Globals.Random.NextDouble() * 350.0f, -734), 0.0f, SceneItem.Root);
            Texture2D lightningSprite;

            // The upper bound of Next is exclusive, so boltIndex is 0, 1 or 2, each picking one
            // texture.
            int boltIndex = Globals.Random.Next(0, 3);
            
            if (boltIndex == 0)
            {
                lightningSprite = Globals.Content.Load<Texture2D>("Textures\\lightning_bolt1");
            }
            else if (boltIndex == 1)
            {
                lightningSprite = Globals.Content.Load<Texture2D>("Textures\\lightning_bolt2");
            }
            else
            {
                lightningSprite = Globals.Content.Load<Texture2D>("Textures\\lightning_bolt3");
            }

            lightning.AttachModule(new AnimateOnceDraw(lightning, lightningSprite, 8, 4));
            lightning.DrawModule.Depth = 0.71f;

            // A separate 0.5 s Timer holding a DestroyTimerModule for the bolt is added to the
            // bolt itself.
            Timer t = new Timer(0.5f);
            t.AttachTimerModule(new DestroyTimerModule(lightning, t));
            lightning.AddTimer(t);

            Globals.Audio.PlaySoundEffect("snd_thunder");

            // The next strike comes after interval plus up to range seconds, e.g. interval 3 and
            // range 2 with a roll of 0.5 gives 4 s.
            timer.Reset(this.interval + (float)Globals.Random.NextDouble() * this.range);
        }
    }
}
