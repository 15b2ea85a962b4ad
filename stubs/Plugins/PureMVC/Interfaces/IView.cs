// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
namespace PureMVC.Interfaces
{
    /// <summary>
    /// Holds mediators by name and the observers of each notification name.
    /// </summary>
    public interface IView
    {
        void RegisterObserver(string notificationName, IObserver observer);

        void RemoveObserver(string notificationName, object notifyContext);

        void NotifyObservers(INotification notification);

        void RegisterMediator(IMediator mediator);

        IMediator RetrieveMediator(string mediatorName);

        IMediator RemoveMediator(string mediatorName);

        bool HasMediator(string mediatorName);
    }
}
