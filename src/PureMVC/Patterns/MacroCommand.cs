/*
 * Runs a list of sub-commands in order, where each entry is either a command Type to instantiate
 * or a ready ICommand. Every constructor fills the list before calling InitializeMacroCommand, so
 * overrides can append entries with AddSubCommand.
 */
using System;
using System.Collections.Generic;
using PureMVC.Interfaces;

namespace PureMVC.Patterns
{
	public class MacroCommand : Notifier, ICommand
	{
		/// <summary>
		/// Execute removes each entry after running it, so a second Execute does nothing.
		/// </summary>
		private readonly IList<object> m_subCommands;

		public MacroCommand()
		{
            m_subCommands = new List<object>();
			InitializeMacroCommand();
		}
		
		public MacroCommand(IEnumerable<Type> types)
		{
			m_subCommands = new List<object>();

			foreach (Type type in types)
			{
				m_subCommands.Add(type);
			}

			InitializeMacroCommand();
		}

		public MacroCommand(IEnumerable<ICommand> commands)
		{
			m_subCommands = new List<object>();

			foreach (ICommand command in commands)
            {
                m_subCommands.Add(command);
			}

			InitializeMacroCommand();
		}

		public MacroCommand(IEnumerable<object> commandCollection)
		{
			m_subCommands = new List<object>(commandCollection);
			InitializeMacroCommand();
		}

		public void Execute(INotification notification)
		{
            while (m_subCommands.Count > 0)
			{
			    // A Type is built with its parameterless constructor and run only if it implements
			    // ICommand; entries that are neither a Type nor an ICommand are skipped.
			    Type commandType = m_subCommands[0] as Type;
                if (commandType != null)
			    {
			        object commandInstance = Activator.CreateInstance(commandType);

                    if (commandInstance is ICommand)
                    {
                        var command = (ICommand)commandInstance;
                        // Each sub-command gets this macro's MultitonKey before its Execute runs.
                        command.InitializeNotifier(MultitonKey);
                        command.Execute(notification);
                    }
			    }
			    else
			    {
			        var command = m_subCommands[0] as ICommand;

			        if (command != null)
			        {
			            command.InitializeNotifier(MultitonKey);
			            command.Execute(notification);
			        }
			    }

                // Removal comes after the sub-command returns, so one that throws stays at the
                // head of the list.
                m_subCommands.RemoveAt(0);
			}
		}
		
		protected virtual void InitializeMacroCommand()
		{
		}

		protected void AddSubCommand(Type commandType)
		{
			m_subCommands.Add(commandType);
		}

		protected void AddSubCommand(ICommand command)
		{
            m_subCommands.Add(command);
		}
	}
}
