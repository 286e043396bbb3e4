/*
 * Enumerates six projectile kinds, where FireBall is 0 and therefore the value of an unset field.
 */
namespace NinjaGuardian
{
    public enum ProjectileType
    {
        FireBall,
        Lightning,
        Plasma,
        Bottle,
        Lava,
        DemonlordFireball
    }
}
