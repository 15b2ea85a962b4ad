/*
 * Delegate type for a callback taking any number of object arguments.
 */
namespace game.util
{
	public delegate void Function(params object[] args);
}
