/*
 * Callback signature taking the sender and ProgressEventArgs carrying progress details.
 */
namespace ICSharpCode.SharpZipLib.Core
{
	public delegate void ProgressHandler(object sender, ProgressEventArgs e);
}
