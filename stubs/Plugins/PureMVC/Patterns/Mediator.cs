// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// A named go-between for a view component; the view calls HandleNotification for each name
    /// that ListNotificationInterests lists when the mediator is registered.
    /// </summary>
    public class Mediator : Notifier, IMediator
    {
        public static string NAME = "Mediator";

        protected string m_mediatorName;

        public Mediator()
            : this(NAME, null)
        {
        }

        public Mediator(string mediatorName)
            : this(mediatorName, null)
        {
        }

        public Mediator(string mediatorName, object viewComponent)
        {
            m_mediatorName = mediatorName ?? NAME;
            ViewComponent = viewComponent;
        }

        public virtual List<string> ListNotificationInterests
        {
            get { return new List<string>(); }
        }

        public virtual void HandleNotification(INotification notification)
        {
        }

        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }

        public string MediatorName
        {
            get { return m_mediatorName; }
        }

        public object ViewComponent { get; set; }
    }
}
