/*
 * Turns the literal two-character sequences \n, \t and \s in a string into a newline, a tab and a
 * space.
 */
using System;
public class LaguageTranslaton
{
	public LaguageTranslaton ()
	{
	}

	/// <summary>
	/// The replacements run in that order on the running result, and a null argument throws on
	/// Contains.
	/// </summary>
	public  static string TranslationString(string oldString)
	{
		string newString = oldString;

		if(oldString.Contains("\\n"))
		{
			 newString = oldString.Replace("\\n","\n");
		}

		if(newString.Contains("\\t"))
		{
			newString = newString.Replace("\\t","\t");
			
		}

		if(newString.Contains("\\s"))
		{
			newString=newString.Replace("\\s"," ");
		}


		return newString;


	}



}
