/*
 * Extends List<T> with lowercase, JavaScript-style names (indexOf, length, push, sort, splice)
 * that forward to the matching List<T> members.
 */
using System;
using System.Collections.Generic;
namespace game.util
{

    //
    //	 * A Javascript Array for Java.
    //
    public class ArryList<T> : List<T>
    {
        public ArryList()
        {

        }

        public int indexOf(T value)
        {
            return IndexOf(value);
        }

        public int Length
        {
            get
            {
                return this.Count;
            }
        }

        public int length
        {
            get
            {
                return this.Count;
            }
        }

        public void push(T value)
        {
            this.Add(value);
        }

        public void sort(Comparison<T> compar)
        {
            this.Sort(compar);
        }

        public static int NUMERIC;

        //
        //		 * Splice in js
        //
        public void splice(int index, int length)
        {
            // Removes length items starting at index and returns nothing; RemoveRange throws if
            // the range runs past the end.
            this.RemoveRange(index, length);
        }
    }

}
