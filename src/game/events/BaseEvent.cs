/*
 * Event that carries one payload object. Its constructor keeps only v and does not keep type,
 * bubbles or cancelable.
 */
namespace game.events {
	public class BaseEvent:Event {
		protected object _data;
		public BaseEvent(string type, object v = null, bool bubbles = false, bool cancelable = false) {
			_data = v;
		}
		public object data {
			get { return _data; }
			set { _data = value; }
		}
	}
	
	public class Event {
		public Event() {
		}
	}
}
