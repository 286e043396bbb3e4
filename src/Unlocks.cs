/*
 * A serializable enum of unlock levels, where None is 0, so an unset value equals None.
 */
namespace NinjaGuardian
{
    [System.Serializable]
    public enum Unlocks
    {
        None,
        Demons,
        Pirates
    }
}
