/*
 * Lists three side bar choices, where Samurai is 0, so the enum's default value is Samurai, not
 * the member named Default.
 */
namespace NinjaGuardian
{
	public enum SideBar
    {
        Samurai, Demon, Default
    }
}
