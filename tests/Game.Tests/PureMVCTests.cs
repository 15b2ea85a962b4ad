using System.Collections.Generic;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// Notification routing on a facade: commands by name, mediators by their interests.
    /// </summary>
    public class PureMVCTests
    {
        private class RecordingCommand : SimpleCommand
        {
            public readonly List<INotification> Received = new List<INotification>();

            public override void Execute(INotification notification)
            {
                Received.Add(notification);
            }
        }

        private class RecordingMediator : Mediator
        {
            private readonly string interest;
            public readonly List<INotification> Received = new List<INotification>();

            public RecordingMediator(string name, string interest) : base(name)
            {
                this.interest = interest;
            }

            public override List<string> ListNotificationInterests
            {
                get { return new List<string> { interest }; }
            }

            public override void HandleNotification(INotification notification)
            {
                Received.Add(notification);
            }
        }

        [Fact]
        public void NotificationReachesItsCommandAndInterestedMediatorsOnly()
        {
            IFacade facade = Facade.GetInstance("PureMVCTests.route");
            RecordingCommand open = new RecordingCommand();
            RecordingCommand close = new RecordingCommand();
            RecordingMediator openView = new RecordingMediator("openView", "OPEN");
            RecordingMediator closeView = new RecordingMediator("closeView", "CLOSE");
            facade.RegisterCommand("OPEN", open);
            facade.RegisterCommand("CLOSE", close);
            facade.RegisterMediator(openView);
            facade.RegisterMediator(closeView);

            object body = new object();
            facade.SendNotification("OPEN", body, "t");

            INotification received = Assert.Single(open.Received);
            Assert.Equal("OPEN", received.Name);
            Assert.Same(body, received.Body);
            Assert.Equal("t", received.Type);
            Assert.Same(received, Assert.Single(openView.Received));
            Assert.Empty(close.Received);
            Assert.Empty(closeView.Received);
            Assert.Same(facade, Facade.GetInstance("PureMVCTests.route"));
        }

        [Fact]
        public void DisposeEmptiesAFacade()
        {
            Facade facade = (Facade)Facade.GetInstance("PureMVCTests.dispose");
            RecordingCommand command = new RecordingCommand();
            RecordingMediator mediator = new RecordingMediator("view", "OPEN");
            facade.RegisterCommand("OPEN", command);
            facade.RegisterMediator(mediator);
            facade.RegisterProxy(new Proxy("data", 1));

            facade.Dispose();
            facade.SendNotification("OPEN");

            Assert.Empty(command.Received);
            Assert.Empty(mediator.Received);
            Assert.False(facade.HasCommand("OPEN"));
            Assert.False(facade.HasMediator("view"));
            Assert.Null(facade.RetrieveProxy("data"));
            Assert.Same(facade, Facade.GetInstance("PureMVCTests.dispose"));
        }
    }
}
