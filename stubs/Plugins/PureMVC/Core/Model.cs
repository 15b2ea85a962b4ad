// Stands in for the PureMVC framework's missing parts (the first commit holds the rest in src/PureMVC).
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Core
{
    /// <summary>
    /// One per multiton key: holds the proxies by name.
    /// </summary>
    public class Model : IModel
    {
        protected static readonly IDictionary<string, IModel> m_instanceMap = new Dictionary<string, IModel>();

        protected readonly IDictionary<string, IProxy> m_proxyMap = new Dictionary<string, IProxy>();

        protected string m_multitonKey;

        /// <summary>
        /// The constructor only stores the key, while the PureMVC Model also runs an overridable
        /// InitializeModel hook here; this stub has no such hook.
        /// </summary>
        protected Model(string key)
        {
            m_multitonKey = key;
        }

        public static IModel GetInstance(string key)
        {
            lock (m_instanceMap)
            {
                if (!m_instanceMap.ContainsKey(key))
                {
                    m_instanceMap[key] = new Model(key);
                }
                return m_instanceMap[key];
            }
        }

        public static void RemoveModel(string key)
        {
            lock (m_instanceMap)
            {
                m_instanceMap.Remove(key);
            }
        }

        public void RegisterProxy(IProxy proxy)
        {
            proxy.InitializeNotifier(m_multitonKey);
            lock (m_proxyMap)
            {
                m_proxyMap[proxy.ProxyName] = proxy;
            }
            proxy.OnRegister();
        }

        public IProxy RetrieveProxy(string proxyName)
        {
            IProxy proxy;
            lock (m_proxyMap)
            {
                return m_proxyMap.TryGetValue(proxyName, out proxy) ? proxy : null;
            }
        }

        public IProxy RemoveProxy(string proxyName)
        {
            IProxy proxy;
            lock (m_proxyMap)
            {
                if (!m_proxyMap.TryGetValue(proxyName, out proxy))
                {
                    return null;
                }
                m_proxyMap.Remove(proxyName);
            }
            proxy.OnRemove();
            return proxy;
        }

        public bool HasProxy(string proxyName)
        {
            lock (m_proxyMap)
            {
                return m_proxyMap.ContainsKey(proxyName);
            }
        }
    }
}
