// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
namespace PureMVC.Interfaces
{
    /// <summary>
    /// Sends notifications through the facade whose multiton key it was given.
    /// </summary>
    public interface INotifier
    {
        void SendNotification(string notificationName);

        void SendNotification(string notificationName, object body);

        void SendNotification(string notificationName, object body, string type);

        void InitializeNotifier(string key);
    }
}
