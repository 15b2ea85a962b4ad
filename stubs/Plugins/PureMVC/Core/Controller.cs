// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;

namespace PureMVC.Core
{
    /// <summary>
    /// One per multiton key: runs the command instance registered under a notification's name.
    /// </summary>
    public class Controller : IController
    {
        protected static readonly IDictionary<string, IController> m_instanceMap = new Dictionary<string, IController>();

        protected readonly IDictionary<string, ICommand> m_commandMap = new Dictionary<string, ICommand>();

        protected string m_multitonKey;

        protected IView m_view;

        protected Controller(string key)
        {
            m_multitonKey = key;
            m_view = View.GetInstance(key);
        }

        public static IController GetInstance(string key)
        {
            lock (m_instanceMap)
            {
                if (!m_instanceMap.ContainsKey(key))
                {
                    m_instanceMap[key] = new Controller(key);
                }
                return m_instanceMap[key];
            }
        }

        public static void RemoveController(string key)
        {
            lock (m_instanceMap)
            {
                m_instanceMap.Remove(key);
            }
        }

        /// <summary>
        /// The view's observer calls this for every notification that has a command here.
        /// </summary>
        public void ExecuteCommand(INotification notification)
        {
            ICommand command;
            lock (m_commandMap)
            {
                if (!m_commandMap.TryGetValue(notification.Name, out command))
                {
                    return;
                }
            }
            command.InitializeNotifier(m_multitonKey);
            command.Execute(notification);
        }

        /// <summary>
        /// A second command under the same name replaces the first.
        /// </summary>
        public void RegisterCommand(string notificationName, ICommand command)
        {
            lock (m_commandMap)
            {
                if (!m_commandMap.ContainsKey(notificationName))
                {
                    m_view.RegisterObserver(notificationName, new Observer("executeCommand", this));
                }
                m_commandMap[notificationName] = command;
            }
        }

        public void RemoveCommand(string notificationName)
        {
            lock (m_commandMap)
            {
                if (m_commandMap.Remove(notificationName))
                {
                    m_view.RemoveObserver(notificationName, this);
                }
            }
        }

        public bool HasCommand(string notificationName)
        {
            lock (m_commandMap)
            {
                return m_commandMap.ContainsKey(notificationName);
            }
        }
    }
}
