/*
 * Base command with an empty virtual Execute; subclasses override Execute to do the work and
 * inherit from Notifier, as MacroCommand does.
 */
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
    public class SimpleCommand : Notifier, ICommand
    {
        #region Constructors

        public SimpleCommand()
        {
          
        }

        #endregion

        #region Public Methods
        
        public virtual void Execute(INotification notification)
        {
          
        }

        #endregion
    }
}
