/*
 * When run, this destroy action puts a broken version of its platform at the platform's place,
 * using ObjectFactory, and then adds it under the scene root. The placement and origin depend on
 * the platform type.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace NinjaGuardian
{
    public class PlatformDestroy : DestroyModule
    {
        private PlatformType platformType;

        public PlatformDestroy(SceneItem owner, PlatformType platformType)
            :base(owner)
        {
            this.platformType = platformType;
        }
        public override void Execute()
        {
            SceneItem deadPlatform = ObjectFactory.CreateDeadPlatform(this.owner.Position, this.platformType);
            // A null from the factory means there is no broken version for this type, and nothing
            // is spawned.
            if (deadPlatform != null)
            {
                // Every broken platform starts 16 units to the right; comets also pivot on (16,
                // 16).
                deadPlatform.PositionX += 16.0f;

                if (platformType == PlatformType.Comet)
                {
                    deadPlatform.DrawModule.SpriteOrigin = new Vector2(16, 16);
                }
                else if(platformType == PlatformType.CannonBall)
                {
                    deadPlatform.DrawModule.SpriteOrigin = new Vector2(16, 16);
                    // Cannon balls shift back the same 16, so with their (16, 16) origin the net X
                    // is unchanged.
                    deadPlatform.PositionX -= 16;
                }
                else if (platformType == PlatformType.Tree)
                {
                    // A tree platform must have a child at index 0; that leaf is moved from the
                    // old platform onto the broken one with a (16, 32) origin.
                    SceneItem leaf = this.owner.Children[0];
                    leaf.DrawModule.SpriteOrigin = new Vector2(16, 32);
                    deadPlatform.AddChild(leaf);
                }

                SceneItem.Root.AddChild(deadPlatform);
            }
        }
    }
}
