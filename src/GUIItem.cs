/*
 * Holds one arbitrary data object on a UI element, exposed through GameProperty.
 */
using UnityEngine;

    public class GUIItem : MonoBehaviour {
        private object obj;
        public object GameProperty
        {
            get { return this.obj; }
            set { this.obj = value; }
        }	
}
