/*
 * Callback signature taking the sender and ScanEventArgs for a completed file.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void CompletedFileHandler(object sender, ScanEventArgs e);
}
