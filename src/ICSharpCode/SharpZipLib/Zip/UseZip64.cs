/*
 * Zip64 setting choices, Off, On and Dynamic, numbered 0 to 2.
 */
namespace ICSharpCode.SharpZipLib.Zip
{
	public enum UseZip64
	{
		Off,
		On,
		Dynamic
	}
}
