using PureMVC.Interfaces;
using System;

namespace PureMVC.Patterns
{
    [Serializable]
    public class Notification : INotification
    {
        #region Constructors

        /// <summary>
        /// Body and Type both start as null.
        /// </summary>
        public Notification(string name)
            : this(name, null, null)
        { }

        public Notification(string name, object body) 
            : this(name, body, null)
        { }

        /// <summary>
        /// Name is fixed from here on, while Body and Type stay writable by any receiver.
        /// </summary>
        public Notification(string name, object body, string type)
        {
            Name = name;
            Body = body;
            Type = type;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// A missing body or type prints as the word null instead of being left out.
        /// </summary>
        public override String ToString()
        {
            string msg = "Notification Name: " + Name;
            msg += Environment.NewLine + "Body:" + (Body == null ? "null" : Body.ToString());
            msg += Environment.NewLine + "Type:" + (Type ?? "null");
            return msg;
        }
        #endregion
		
        #region Accessors

        /// <summary>
        /// name is used to for the mapping of applicaton specific notifications to handlers.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// optional body that can be attached to the notification.
        /// </summary>
        public object Body { get; set; }

        /// <summary>
        /// optional notification type, can be used to further encode 
        /// what the receiver should do with the notification. Is 
        /// inspected by the Framwork, but not used.
        /// </summary>
        public string Type { get; set; }

        #endregion
    }
}
