// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
namespace PureMVC.Interfaces
{
    /// <summary>
    /// Holds proxies by name.
    /// </summary>
    public interface IModel
    {
        void RegisterProxy(IProxy proxy);

        IProxy RetrieveProxy(string proxyName);

        IProxy RemoveProxy(string proxyName);

        bool HasProxy(string proxyName);
    }
}
