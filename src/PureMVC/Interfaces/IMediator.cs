/*
 * PureMVC mediator contract: a named holder of a view component that lists the notification names
 * it wants and gets callbacks on register and remove.
 */
using System.Collections.Generic;

namespace PureMVC.Interfaces
{
	public interface IMediator : INotifier
	{
		string MediatorName { get; }

		object ViewComponent { get; set; }

		List<string> ListNotificationInterests { get; }

		void HandleNotification(INotification notification);

		void OnRegister();

		void OnRemove();
	}
}
