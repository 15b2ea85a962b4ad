/*
 * Internal class with only an empty constructor and no state.
 */
using System.Net.Sockets;


namespace com.game.net
{
    class DataAccessBroker
    {
        public DataAccessBroker()
        {
        }
    }
}
