/*
 * Tags a UI object with one of three selectable GUI levels.
 */
using UnityEngine;

    public class GUILevel : MonoBehaviour
    {
        public enum SelectGUILevel
        {
            First,
            Second,
            Three
        }

        public GUILevel.SelectGUILevel level;
    }
