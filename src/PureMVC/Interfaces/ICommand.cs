/*
 * PureMVC command contract: Execute runs with the notification it is given.
 */
namespace PureMVC.Interfaces
{
	public interface ICommand : INotifier
	{
		void Execute(INotification notification);
	}
}
