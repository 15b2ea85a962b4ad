/*
 * Internal class that declares no members and holds no state.
 */
using ICSharpCode.SharpZipLib.Zip;

internal class EmptyPlaceholder
{
}
