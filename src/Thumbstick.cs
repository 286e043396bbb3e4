/*
 * Selects one of two thumbsticks, where Left is 0 and therefore the value of an unset field.
 */
namespace NinjaGuardian
{
    public enum Thumbstick
    {
        Left,
        Right
    }
}
