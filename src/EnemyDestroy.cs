/*
 * When its owner is destroyed with destroy modules enabled, adds a dead enemy of the stored type
 * at the owner's position to the scene root.
 */
using Microsoft.Xna.Framework;

namespace NinjaGuardian
{
    public class EnemyDestroy : DestroyModule
    {
        private EnemyType enemyType;

        public EnemyDestroy(SceneItem owner, EnemyType enemyType) : base (owner)
        {
            this.enemyType = enemyType;
        }

        public override void Execute()
        {
            SceneItem.Root.AddChild(ObjectFactory.CreateDeadEnemy(owner.Position, enemyType));
        }
    }
}
