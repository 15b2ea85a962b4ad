/*
 * Update modes for archive storage, Safe and Direct, numbered 0 and 1.
 */
namespace ICSharpCode.SharpZipLib.Zip
{
	public enum FileUpdateMode
	{
		Safe,
		Direct
	}
}
