/*
 * Lists four movement directions plus Still, where Up is 0 and therefore the default value.
 */
namespace NinjaGuardian
{
	public enum LevelDirection
	{
		Up, Down, Left, Right, Still
	}
}
