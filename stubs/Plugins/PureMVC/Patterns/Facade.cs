// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
using System.Collections.Generic;
using PureMVC.Core;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    /// <summary>
    /// A multiton: one facade, with its own model, view and controller, for each key.
    /// </summary>
    public class Facade : IFacade
    {
        protected static readonly IDictionary<string, IFacade> m_instanceMap = new Dictionary<string, IFacade>();

        protected IController m_controller;

        protected IModel m_model;

        protected IView m_view;

        protected string m_multitonKey;

        /// <summary>
        /// The facade is stored in the map before its cores are initialized, so a command built
        /// while InitializeController runs already finds it under its key.
        /// </summary>
        protected Facade(string key)
        {
            InitializeNotifier(key);
            m_instanceMap[key] = this;
            InitializeFacade();
        }

        /// <summary>
        /// The facade stored under key; an unknown key gets a plain Facade.
        /// </summary>
        public static IFacade GetInstance(string key)
        {
            if (!m_instanceMap.ContainsKey(key))
            {
                new Facade(key);
            }
            return m_instanceMap[key];
        }

        protected virtual void InitializeFacade()
        {
            InitializeModel();
            InitializeController();
            InitializeView();
        }

        protected virtual void InitializeModel()
        {
            if (m_model == null)
            {
                m_model = Model.GetInstance(m_multitonKey);
            }
        }

        protected virtual void InitializeController()
        {
            if (m_controller == null)
            {
                m_controller = Controller.GetInstance(m_multitonKey);
            }
        }

        protected virtual void InitializeView()
        {
            if (m_view == null)
            {
                m_view = View.GetInstance(m_multitonKey);
            }
        }

        public void InitializeNotifier(string key)
        {
            m_multitonKey = key;
        }

        public void RegisterCommand(string notificationName, ICommand command)
        {
            m_controller.RegisterCommand(notificationName, command);
        }

        public void RemoveCommand(string notificationName)
        {
            m_controller.RemoveCommand(notificationName);
        }

        public bool HasCommand(string notificationName)
        {
            return m_controller.HasCommand(notificationName);
        }

        public void RegisterProxy(IProxy proxy)
        {
            m_model.RegisterProxy(proxy);
        }

        /// <summary>
        /// Null for a name that holds no proxy.
        /// </summary>
        public IProxy RetrieveProxy(string proxyName)
        {
            return m_model.RetrieveProxy(proxyName);
        }

        public IProxy RemoveProxy(string proxyName)
        {
            return m_model.RemoveProxy(proxyName);
        }

        public bool HasProxy(string proxyName)
        {
            return m_model.HasProxy(proxyName);
        }

        public void RegisterMediator(IMediator mediator)
        {
            m_view.RegisterMediator(mediator);
        }

        public IMediator RetrieveMediator(string mediatorName)
        {
            return m_view.RetrieveMediator(mediatorName);
        }

        public IMediator RemoveMediator(string mediatorName)
        {
            return m_view.RemoveMediator(mediatorName);
        }

        public bool HasMediator(string mediatorName)
        {
            return m_view.HasMediator(mediatorName);
        }

        public void SendNotification(string notificationName)
        {
            NotifyObservers(new Notification(notificationName));
        }

        public void SendNotification(string notificationName, object body)
        {
            NotifyObservers(new Notification(notificationName, body));
        }

        public void SendNotification(string notificationName, object body, string type)
        {
            NotifyObservers(new Notification(notificationName, body, type));
        }

        public void NotifyObservers(INotification notification)
        {
            m_view.NotifyObservers(notification);
        }

        /// <summary>
        /// Empties this facade: its commands, proxies and mediators are dropped, and it stays in the
        /// map under its key with empty cores.
        /// </summary>
        public void Dispose()
        {
            Controller.RemoveController(m_multitonKey);
            Model.RemoveModel(m_multitonKey);
            View.RemoveView(m_multitonKey);
            m_model = Model.GetInstance(m_multitonKey);
            m_controller = Controller.GetInstance(m_multitonKey);
            m_view = View.GetInstance(m_multitonKey);
        }
    }
}
