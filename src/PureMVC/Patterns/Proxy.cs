using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	/// <summary>
	/// A base <c>IProxy</c> implementation.
	/// 
	///<para>&#xA0;</para>
	///	
	/// In PureMVC, <c>Proxy</c> classes are used to manage parts of the application's data model and
	/// to generally handle communication with remote services.
	/// 
	///<para>&#xA0;</para>
	///
	/// A common <c>Proxy</c> sub-class method, is to contain a reference to a remote service and various
	/// methods to make service requests. The responses to such service requests are conventionally not handled 
	/// by the <c>Proxy.</c> Instead they are handled by <c>Command</c>s, which retrieve references 
	/// to the <c>Proxy</c> from the <c>Facade</c> and act upon the service response by mutating the <c>Proxy's</c>
	/// data object accordingly. 
    ///<para>&#xA0;</para>
    /// Such <c>Proxy</c> sub-class implementations often rely upon <c>AsyncCommand</c> to make the initial
    /// service request, and upon any number of <c>ICommand</c> or <c>MacroCommand</c> sub-classes to handle
    /// the subsequent service responses. Data Proxies will often fire Notifications that are
	/// acted upon by the parts of the application making use of the service.
	///<para>&#xA0;</para>
	///
	///A <c>Proxy</c> should not contain references to other proxies. Such concerns are dealt with by
    /// <c>ICommand</c> and <c>MacroCommand</c> implementors. <c>Command</c>s retrieve references to
    /// as many <c>IProxy</c> implementors as they need from the <c>IFacade</c>, and perform the operations
	/// necessary to manipulate the model. This helps keep your <c>IProxy</c> implementors 
	/// loosely coupled and easily reusable, since such "real-world" interactions between 
	/// the data models they represent are encapsulated in the <c>Command/MacroCommand</c> classes.
	///<para>&#xA0;</para>
	///
	/// You must register <c>Proxy</c> instances with the <c>Model</c>.
	/// 
	/// <para>&#xA0;</para>
	/// 
	/// Concrete <c>Proxy</c> classes typically define a static constant named <c>NAME</c> 
	/// that can be used to register and retrieve instances with/from the <c>Multiton Model</c>.
	/// If you don't supply a name to the constructor, the value of NAME is used as the instance name.
	/// </summary>
    public class Proxy : Notifier, IProxy 
    {
        /// <summary>
        /// The default name of the <c>Proxy</c>.
        /// </summary>
		public static string NAME = "Proxy";

        #region Constructors

        /// <summary>
        /// Uses Proxy.NAME with no data.
        /// </summary>
        public Proxy() 
            : this(NAME, null)
        { }

        public Proxy(string proxyName)
            : this(proxyName, null)
        { }

        public Proxy(string proxyName, object data)
        {
            // A null name falls back to Proxy.NAME, not to a NAME field a subclass declares, so a
            // subclass wanting its own name must pass it in. NAME is a mutable static, so
            // reassigning it changes the default for every later proxy.
            ProxyName = proxyName ?? NAME;

            // A null data argument leaves Data at null, the same as not passing one.
            if (data != null)
            {
                Data = data;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Empty hooks; subclasses may override them without calling base.
        /// </summary>
        public virtual void OnRegister()
        {
        }

        public virtual void OnRemove()
        {
        }

        #endregion

        #region Accessors

        public string ProxyName { get; protected set; }

        public object Data { get; set; }

        #endregion
    }
}
