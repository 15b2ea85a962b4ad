/*
 * Pairs a load URL with a priority flag; the constructor sets both once, and both stay publicly
 * writable afterwards.
 */
using System;

namespace game.load
{
    public class LoadConfig
    {
        public string url;
        public Boolean priority;

        public LoadConfig(String _url,Boolean _priority) {
            this.url = _url;
            this.priority = _priority;
        }

    }
}
