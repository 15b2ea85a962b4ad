using PureMVC.Interfaces;
using System;
using System.Reflection;

namespace PureMVC.Patterns
{
    /// <summary>
    /// A Base <c>IObserver</c> implementation.
    /// 
    /// In PureMVC, <c>Observer</c> implementors assume these 
    /// responsibilities:
    /// <list>
    /// <item> Encapsulate the notification (callback) method of the interested object.</item>
    /// <item> Encapsulate the notification context (this) of the interested object.</item>
    /// <item> Provide a method for the <c>Notifier</c> to send a notification to the interested object.</item>
    /// </list>
    /// </summary>
    [Serializable]
    public class Observer : IObserver
    {
        #region Constructors

        public Observer(string notifyMethod, object notifyContext)
        {
            NotifyMethod = notifyMethod;
            NotifyContext = notifyContext;
        }

        #endregion

        #region Public Methods

        public void NotifyObserver(INotification notification)
        {
            object context;

            lock (this)
            {
                context = NotifyContext;
            }

            // NotifyContext must be set before a notification arrives; a null context throws here.
            Type type = context.GetType();
            // Lookup is public, instance-only and case-insensitive, so handleNotification finds
            // HandleNotification; two public overloads of that name make GetMethod throw
            // AmbiguousMatchException.
            var flags = BindingFlags.Public
                | BindingFlags.Instance
                | BindingFlags.IgnoreCase;

            MethodInfo notifyMethod = type.GetMethod(NotifyMethod, flags);

            if(notifyMethod != null)
                notifyMethod.Invoke(context, new object[] { notification });
            else
            {
                // With no matching method, an IController context runs the command mapped to the
                // notification; any other context ignores it.
                var controller = context as IController;
                if(controller != null)
                    controller.ExecuteCommand(notification);
            }
        }

        /// <summary>
        /// Compare an object for belonging to the notification context.
        /// </summary>
        /// <param name="obj">excluded object</param>
        /// <returns><c>true</c> if the object is in the notification context.</returns>
        public bool CompareNotifyContext(object obj)
        {
            lock (this)
            {
                // Uses the context's own Equals, so the result follows that type's equality rules.
                return NotifyContext.Equals(obj);
            }
        }

        #endregion
        
        #region Accessors

        /// <summary>
        /// Name of the method to call
        /// </summary>
        public string NotifyMethod { private get; set; }

        /// <summary>
        /// Object owning notification method.
        /// Represents the current object context, upon which the callback is made.
        /// </summary>
        public object NotifyContext { private get; set; }

        #endregion
    }
}
