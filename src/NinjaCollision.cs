/*
 * Turns the ninja's collisions into messages. The collider's string tag picks the message type,
 * and the message, carrying the collider, goes to the owner's NinjaUpdate module. A collider
 * without a string tag, or with a tag other than the six handled, is ignored.
 */
using System;

namespace NinjaGuardian
{
    public class NinjaCollision : CollisionModule
    {
        public NinjaCollision(SceneItem owner) : base(owner)
        {
        }

        public override void CollisionResponse(SceneItem collider)
        {
            if (collider.Tag != null && collider.Tag is string)
            {
                // A tag matches when CompareTo returns 0; this is a culture-aware comparison that
                // is case-sensitive, so "Platform" would not match.
                if (((string)collider.Tag).CompareTo("platform") == 0)
                {
                    SendMessage(new Message(MessageInfo.PlatformCollideWithNinja, this, collider), GetNinjaUpdate());
                }
                else if (((string)collider.Tag).CompareTo("enemy") == 0)
                {
                    SendMessage(new Message(MessageInfo.EnemyCollideWithNinja, this, collider), GetNinjaUpdate());
                }
                else if (((string)collider.Tag).CompareTo("projectile") == 0)
                {
                    SendMessage(new Message(MessageInfo.ProjectileCollideWithNinja, this, collider), GetNinjaUpdate());
                }
                else if (((string)collider.Tag).CompareTo("slowdownProjectile") == 0)
                {
                    SendMessage(new Message(MessageInfo.SlowdownProjectileCollideWithNinja, this, collider), GetNinjaUpdate());
                }
                else if (((string)collider.Tag).CompareTo("boss") == 0)
                {
                    SendMessage(new Message(MessageInfo.BossCollideWithNinja, this, collider), GetNinjaUpdate());
                }
                else if (((string)collider.Tag).CompareTo("miniboss") == 0)
                {
                    SendMessage(new Message(MessageInfo.MiniBossCollideWithNinja, this, collider), GetNinjaUpdate());
                }
            }
        }

        /// <summary>
        /// The owner's update modules are searched on every collision, and the first NinjaUpdate
        /// found is returned. The method throws if there is none, so the ninja must carry a
        /// NinjaUpdate before any tagged collision arrives. The owner must also still be set, and
        /// Destroy clears it.
        /// </summary>
        private IReceiveMessage GetNinjaUpdate()
        {
            foreach (UpdateModule updateModule in this.owner.UpdateModules)
            {
                if (updateModule is NinjaUpdate)
                {
                    return updateModule;
                }
            }
            throw new NullReferenceException("Ninja has no NinjaUpdate Module...");
        }
    }
}
