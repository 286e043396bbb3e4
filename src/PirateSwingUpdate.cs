/*
 * Swings a pirate enemy on a 900-unit arm around the owner, which acts as the pivot. The
 * constructor picks a random direction, sets the start angle and creates the pirate under Root.
 * Each Update turns the pivot by speed degrees per second times direction and moves the pirate to
 * the arm's end.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    public class PirateSwingUpdate : UpdateModule
    {
        private float speed;
        private int direction;
        private SceneItem pirate;

        public PirateSwingUpdate(SceneItem owner, float speed) : base(owner)
        {
            // Next(2) is 0 or 1, so direction is 1 or -1 with equal chance.
            this.direction = 1 - 2 * Globals.Random.Next(2);
            owner.DrawModule.ReceiveMessage(new Message(MessageInfo.SetDirection, this, direction));
            owner.PositionX = 200;
            owner.PositionY = Globals.Ninja.PositionY - 1375;

            if (direction == -1)
            {
                owner.Rotation = 45.0f;
            }
            else
            {
                owner.Rotation = 315.0f;
            }

            this.speed = speed;

            pirate = new SceneItem(Globals.Game, owner.Position, 0.0f);
            pirate.AttachModule(new AnimatedDraw(pirate, Globals.Content.Load<Texture2D>("Textures\\enemy_pirate"), 10, 4));
            pirate.AttachModule(new BoundingBoxPhysics(pirate, Globals.Content.Load<Texture2D>("Textures\\enemy_collision"), false));
            pirate.AttachModule(new EnemyDestroy(pirate, EnemyType.Pirate));
            pirate.Tag = new string("enemy".ToCharArray());
            SceneItem.Root.AddChild(pirate);

            if (direction == -1)
            {
                pirate.DrawModule.SpriteOrigin = new Vector2(28, 30);
            }
            else
            {
                pirate.DrawModule.SpriteOrigin = new Vector2(10, 30);
            }
            pirate.DrawModule.ReceiveMessage(new Message(MessageInfo.SetDirection, this, direction));
        }

        public override void Update(GameTime gameTime)
        {
            owner.Rotation += speed * (float)gameTime.ElapsedGameTime.TotalSeconds * direction;

            // Rotating (0, 900) by an angle a about Z gives (-900 sin a, 900 cos a): at 0 degrees
            // the pirate is straight below the pivot, at 45 about (-636, 636), at 315 about (636,
            // 636).
            Vector3 swingOffset = Vector3.Transform(Vector3.UnitY * 900, Matrix.CreateRotationZ(MathHelper.ToRadians(owner.Rotation)));
            pirate.Position = owner.Position + new Vector2(swingOffset.X, swingOffset.Y);

            if (owner.Rotation > 45.0f && owner.Rotation < 315.0f)
            {
                // This destroys only the pivot; the pirate was added to Root, not as its child.
                owner.Destroy(false);
            }
        }
    }
}
