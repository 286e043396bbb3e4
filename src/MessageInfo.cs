/*
 * Enumerates message kinds as plain enum values, numbered from 0 in declaration order.
 */
namespace NinjaGuardian
{
	public enum MessageInfo
    {
        /// <summary>
        /// DestroyedMessage is 0, so a default MessageInfo equals it, and adding members anywhere
        /// but the end renumbers the rest.
        /// </summary>
        DestroyedMessage,
        SetDirection,
        PlatformCollideWithNinja,
        EnemyCollideWithNinja,
        ProjectileCollideWithNinja,
        SlowdownProjectileCollideWithNinja,
        BossCollideWithNinja,
        BossHit,
        BossNormal,
        BossAttack,
        BossDead,
        DemonBossDead,
        OtherBossHit,
        BossShootPlasma,
        OtherBossDead,
        ArcherWait,
        ArcherAttack,
        MiniBossCollideWithNinja,
        NinjaLand
    }
}
