/*
 * Enumerates eight ninja states, where Land is 0, so an uninitialized NinjaState equals Land.
 */
namespace NinjaGuardian
{
    public enum NinjaState
    {
        Land,
        Jump,
        Fall,
        Dead,
        Attack,
        Start,
        Finish,
        Running
    }
}
