/*
 * Callback signature taking the sender and ScanEventArgs for a file being processed.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void ProcessFileHandler(object sender, ScanEventArgs e);
}
