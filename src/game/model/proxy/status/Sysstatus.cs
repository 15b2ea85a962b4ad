/*
 * Lazily created shared holder of connection status flags; PingDCResponse reads CONNECTOFLAG and
 * sets isBackLogin when it detects a disconnect.
 */
namespace game.model.proxy.status
{
    public class Sysstatus
    {
        public static int CONNECT_GAME_SERVER = 3;
        public static int CONNNECT_DATA_SERVER = 2;
        private int FLAG_CONNECT;
        /// <summary>
        /// Starts at 2, the CONNNECT_DATA_SERVER value, so until something sets CONNECTOFLAG to 3,
        /// a detected disconnect closes the connections instead of retrying.
        /// </summary>
        private int FLAG_CONNECT_SERVER = 2;
        public bool isBackLogin;
        public bool isDingHao;
        public static int NOT_CONNNECT = 0;
        public static int YES_CONNECT = 1;
        public static Sysstatus status = null;

        public static Sysstatus getInstance()
        {
            if (status == null)
            {
                status = new Sysstatus();
            }
            return status;
        }

        public int FLAG
        {
            set
            {
                this.FLAG_CONNECT = value;
            }
            get
            {
                return this.FLAG_CONNECT;
            }
        }

        public int CONNECTOFLAG
        {
            set
            {
                this.FLAG_CONNECT_SERVER = value;
            }
            get
            {
                return this.FLAG_CONNECT_SERVER;
            }
        }
    }
}
