/*
 * Holds client-side login and connection state in one lazily created shared instance that the
 * network responses read and change. Reconnection is tracked by the public isNewConnect field:
 * PingDCResponse sets it when a drop is detected, and it is cleared when joining finishes, fails
 * or times out. JionGameDCResponse raises the camp and line flags when the server reports a
 * different camp or line. roleName holds the dictionary of selectLine and campId that it compares
 * against.
 */
namespace game.model.proxy.roles
{
    using game.util;

    public class Login
    {
        private Dictionary data = null;
        private bool flage;
        private bool iscampChange;
        private bool isLineChange;
        private bool isSelectLine;
        /// <summary>
        /// True while a reconnect is under way; PingDCResponse starts no new reconnect while this
        /// is set, and its ticks keep retrying or waiting.
        /// </summary>
        public bool isNewConnect = false;
        private object line = null;
        private bool loginInit = true;
        public static Login lg = null;
        private string id = null;
        private object name = null;
        private bool campChange = true;
        private bool lineChang = true;

        public static Login getInstance()
        {
            if (lg == null)
            {
                lg = new Login();
            }
            return lg;
        }

        /// <summary>
        /// Write-only: there is no getter, so the stored value cannot be read back through this
        /// property.
        /// </summary>
        public bool flg
        {
            set
            {
                this.flage = value;
            }
        }

        public bool ishuanCamp
        {
            set
            {
                this.iscampChange = value;
            }
            get
            {
                return this.iscampChange;
            }
        }

        public bool ishuanLine
        {
            set
            {
                this.isLineChange = value;
            }
            get
            {
                return this.isLineChange;
            }
        }

        /// <summary>
        /// Backed by campChange and defaulting to true; isLineFirst is the matching flag for lines.
        /// </summary>
        public bool isFirst
        {
            set
            {
                this.campChange = value;
            }
            get
            {
                return this.campChange;
            }
        }

        public bool isLineFirst
        {
            set
            {
                this.lineChang = value;
            }
            get
            {
                return this.lineChang;
            }
        }

        public Dictionary userInfo
        {
            set
            {
                this.data = value;
            }
            get
            {
                return this.data;
            }
        }

        public string sessionId
        {
            set
            {
                this.id = value;
            }
            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// Typed as object, but JionGameDCResponse casts it to a Dictionary keyed by selectLine and
        /// campId.
        /// </summary>
        public object roleName
        {
            set
            {
                this.name = value;
            }
            get
            {
                return this.name;
            }
        }

        public object selectLine
        {
            set
            {
                this.line = value;
            }
            get
            {
                return this.line;
            }
        }

        public bool login
        {
            set
            {
                this.loginInit = value;
            }
            get
            {
                return this.loginInit;
            }
        }
    }
}
