/*
 * Callback signature taking the sender and DirectoryEventArgs for a directory.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void ProcessDirectoryHandler(object sender, DirectoryEventArgs e);
}
