/*
 * Holds comparison delegates as static fields, built once from sortNumbers and sortNumbersInt when
 * the class is first used; NUMERIC_C starts null.
 */
using System;
using System.Collections;

namespace game.util
{
	public class Sorts
	{
		public static Comparison<object> NUMERIC = new Comparison<object>(sortNumbers);
		public static Comparison<int> NUMERIC_INT = new Comparison<int>(sortNumbersInt);
		public static IComparer NUMERIC_C;
		

		public Sorts ()
		{
			
		}
		
		public static int sortNumbers(object v1, object v2){
			return 0;
		}
		
		public static int sortNumbersInt(int v1, int v2){
			return 0;
		}
	}
}
