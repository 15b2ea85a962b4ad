// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace PureMVC.Core
{
    /// <summary>
    /// One per multiton key: holds the mediators by name and the observers of each notification name.
    /// </summary>
    public class View : IView
    {
        protected static readonly IDictionary<string, IView> m_instanceMap = new Dictionary<string, IView>();

        protected readonly IDictionary<string, IMediator> m_mediatorMap = new Dictionary<string, IMediator>();

        protected readonly IDictionary<string, IList<IObserver>> m_observerMap = new Dictionary<string, IList<IObserver>>();

        protected string m_multitonKey;

        /// <summary>
        /// The constructor only stores the key, while the PureMVC View also runs an overridable
        /// InitializeView hook here; this stub has no such hook.
        /// </summary>
        protected View(string key)
        {
            m_multitonKey = key;
        }

        public static IView GetInstance(string key)
        {
            lock (m_instanceMap)
            {
                if (!m_instanceMap.ContainsKey(key))
                {
                    m_instanceMap[key] = new View(key);
                }
                return m_instanceMap[key];
            }
        }

        public static void RemoveView(string key)
        {
            lock (m_instanceMap)
            {
                m_instanceMap.Remove(key);
            }
        }

        public void RegisterObserver(string notificationName, IObserver observer)
        {
            lock (m_observerMap)
            {
                if (!m_observerMap.ContainsKey(notificationName))
                {
                    m_observerMap[notificationName] = new List<IObserver>();
                }
                m_observerMap[notificationName].Add(observer);
            }
        }

        /// <summary>
        /// Calls the observers of the notification's name, as they stood when it was sent.
        /// </summary>
        public void NotifyObservers(INotification notification)
        {
            List<IObserver> observers;
            lock (m_observerMap)
            {
                if (!m_observerMap.ContainsKey(notification.Name))
                {
                    return;
                }
                observers = new List<IObserver>(m_observerMap[notification.Name]);
            }
            foreach (IObserver observer in observers)
            {
                observer.NotifyObserver(notification);
            }
        }

        public void RemoveObserver(string notificationName, object notifyContext)
        {
            lock (m_observerMap)
            {
                IList<IObserver> observers;
                if (!m_observerMap.TryGetValue(notificationName, out observers))
                {
                    return;
                }
                for (int i = 0; i < observers.Count; i++)
                {
                    if (observers[i].CompareNotifyContext(notifyContext))
                    {
                        observers.RemoveAt(i);
                        break;
                    }
                }
                if (observers.Count == 0)
                {
                    m_observerMap.Remove(notificationName);
                }
            }
        }

        /// <summary>
        /// A mediator whose name is already registered is ignored.
        /// </summary>
        public void RegisterMediator(IMediator mediator)
        {
            lock (m_mediatorMap)
            {
                if (m_mediatorMap.ContainsKey(mediator.MediatorName))
                {
                    return;
                }
                m_mediatorMap[mediator.MediatorName] = mediator;
            }
            mediator.InitializeNotifier(m_multitonKey);
            List<string> interests = mediator.ListNotificationInterests;
            if (interests.Count > 0)
            {
                IObserver observer = new Observer("handleNotification", mediator);
                foreach (string name in interests)
                {
                    RegisterObserver(name, observer);
                }
            }
            mediator.OnRegister();
        }

        public IMediator RetrieveMediator(string mediatorName)
        {
            IMediator mediator;
            lock (m_mediatorMap)
            {
                return m_mediatorMap.TryGetValue(mediatorName, out mediator) ? mediator : null;
            }
        }

        public IMediator RemoveMediator(string mediatorName)
        {
            IMediator mediator;
            lock (m_mediatorMap)
            {
                if (!m_mediatorMap.TryGetValue(mediatorName, out mediator))
                {
                    return null;
                }
                m_mediatorMap.Remove(mediatorName);
            }
            foreach (string name in mediator.ListNotificationInterests)
            {
                RemoveObserver(name, mediator);
            }
            mediator.OnRemove();
            return mediator;
        }

        public bool HasMediator(string mediatorName)
        {
            lock (m_mediatorMap)
            {
                return m_mediatorMap.ContainsKey(mediatorName);
            }
        }
    }
}
