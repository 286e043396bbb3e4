/*
 * When its owner is destroyed, spawns a dead projectile of the same type and rotation at the
 * owner's position.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class ProjectileDestroy : DestroyModule
    {
        private ProjectileType projectileType;
        private float rotation;

        /// <summary>
        /// Rotation defaults to 0.
        /// </summary>
        public ProjectileDestroy(SceneItem owner, ProjectileType projectileType) : this (owner, projectileType, 0.0f)
        {
        }

        public ProjectileDestroy(SceneItem owner, ProjectileType projectileType, float rotation) : base (owner)
        {
            this.projectileType = projectileType;
            this.rotation = rotation;
        }

        public override void Execute()
        {
            // The remains go under the scene root, not under the owner.
            SceneItem.Root.AddChild(ObjectFactory.CreateDeadProjectile(owner.Position, projectileType, rotation));
        }
    }
}
