// Stand-in for the game's servers: the recharge orders of the player record (created by
// SC_GET_ORDERMSG, paid when the client reports the platform's payment) and the month card.
using System.Collections.Generic;

namespace StandIn.State
{
    public sealed partial class PlayerRecord
    {
        public sealed class Order
        {
            public string Number;
            public int PackageId;
            public bool Paid;
        }

        public readonly Dictionary<string, Order> Orders = new Dictionary<string, Order>();
        public bool MonthCard;
    }
}
