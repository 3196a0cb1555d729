using System;
using System.Web;

namespace Html
{
	/// <summary>
	/// Helpers that return HTML entities for characters that must not appear as plain text in
	/// markup.
	/// </summary>
	public static class SpecialChars
	{

		/// <summary>
		/// Given a character, the method creates a string with the character repeated to form a string with NumberOfChars characters.
		/// </summary>
		/// <param name="NumberOfChars">Number of characters the return value must have.</param>
		/// <returns>The repeated string.</returns>
		public static string Chars(string Char,int NumberOfChars)
		{
			string output = Char;
			// Any count less than 2 still returns a single copy of Char, and that includes 0 and
			// negative counts.
			for(int i=1;i<NumberOfChars;i++)
				output = output + Char;
			return output;
		}

		public const string Space = "&nbsp;";
		public const string Ampersand = "&amp;";
		public const string GreaterThan = "&gt;";
		public const string SmallerThan = "&lt;";

		/// <summary>
		/// Maps a single character to its entity; any other string is returned unchanged.
		/// </summary>
		public static string SpecialChar(string Char)
		{
			switch(Char)
			{
				case "&":
					return Ampersand;
				case " ":
					return Space;
				case ">": 
					return GreaterThan;
				case "<":
					return SmallerThan;
				default:
					return Char;
			}
		
		}//end SpecialChar()

	}//end SpecialChars()
}
