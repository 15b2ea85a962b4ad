// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// Base of commands, mediators and proxies: sends notifications through the facade of its
    /// multiton key, which the controller, view or model sets before it is used.
    /// </summary>
    public class Notifier : INotifier
    {
        public virtual void SendNotification(string notificationName)
        {
            Facade.SendNotification(notificationName);
        }

        public virtual void SendNotification(string notificationName, object body)
        {
            Facade.SendNotification(notificationName, body);
        }

        public virtual void SendNotification(string notificationName, object body, string type)
        {
            Facade.SendNotification(notificationName, body, type);
        }

        public void InitializeNotifier(string key)
        {
            MultitonKey = key;
        }

        /// <summary>
        /// Typed as the Facade class, so that Facade.GetInstance(key) in a subclass still names the
        /// static method.
        /// </summary>
        protected Facade Facade
        {
            get { return (Facade)Facade.GetInstance(MultitonKey); }
        }

        protected string MultitonKey { get; set; }
    }
}
