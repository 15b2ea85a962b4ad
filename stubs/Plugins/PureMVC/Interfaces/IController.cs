// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
namespace PureMVC.Interfaces
{
    /// <summary>
    /// Maps notification names to command instances and runs the command of a notification.
    /// </summary>
    public interface IController
    {
        void RegisterCommand(string notificationName, ICommand command);

        void ExecuteCommand(INotification notification);

        void RemoveCommand(string notificationName);

        bool HasCommand(string notificationName);
    }
}
