using System;
using System.Collections.Specialized;
using System.Web;

namespace Html
{
	/// <summary>
	/// Writes an "a" element around the whole of a string or around part of it; see Insert.
	/// </summary>
	public class HyperLink:BaseTextContainerNode 
	{

		public HyperLink()
		{
			// A Length of -1 means the whole value passed to Insert becomes the link text.
			_length = -1;
		}
		#region Properties (7) 

		public override string NodeName 
		{
			get 
			{
				return "a";
			}
		}

		public override string Value 
		{
			get 
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set 
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		public override NameValueCollection Attributes 
		{
			get 
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set 
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		
		private int _length;
		
		public  int Length 
		{
			get 
			{
				return _length;
			}
			set 
			{
				_length = value;
			}
		}

		private int _offset;
		/// <summary>
		/// OffSet property gets or sets the number of characters from the beginning of the value to be encapsulated.
		/// </summary>
		public  int OffSet 
		{
			get 
			{
				return _offset;
			}
			set 
			{
				_offset = value;
			}
		}

		private string _target;
		/// <summary>
		/// Target property gets or sets the target of the HyperLink.
		/// </summary>
		public  string Target 
		{
			get 
			{
				return _target;
			}
			set 
			{
				_target = value;
				// Setting Target also writes the "target" attribute, so the attribute always
				// follows the last value set.
				_attributes["target"] = _target;
			}
		}

		private string _url;
		/// <summary>
		/// Url property gets or sets the url of the HyperLink.
		/// </summary>
		public  string Url 
		{
			get 
			{
				return _url;
			}
			set 
			{
				_url = value;
				// Setting Url also writes the "href" attribute.
				_attributes["href"] = _url;
			}
		}

		
		#endregion Properties 

		#region Methods (1) 
		/// <summary>
		/// Inserts the HyperLink in a given value.  The Url and Target may be set.  The OffSet and Length may also be set.  
		/// </summary>
		/// <param name="Value">Value in which to insert the HyperLink.</param>
		/// <returns>The HyperLink inserted into the given value.</returns>
		public string Insert(string Value)
		{
			// With the default Length the whole string is wrapped and OffSet is ignored.
			if(Length == -1)
			{
				_value = Value;
				return base.Write();
			}
			else
			{
				// OffSet plus Length must not exceed Value.Length, or Substring throws
				// ArgumentOutOfRangeException.
				_value = Value.Substring(OffSet,Length);
				string sHyperLink = base.Write();
				// Text before and after the link is kept, HTML-encoded as the link text is. For example,
				// Insert("abcdef") with OffSet 1 and Length 3 gives "a" + <a>bcd</a> + "ef".
				sHyperLink = HttpUtility.HtmlEncode(Value.Substring(0,OffSet)) + sHyperLink + HttpUtility.HtmlEncode(Value.Substring(OffSet + Length,Value.Length - (OffSet + Length)));
				return sHyperLink;
			}

		}

		#endregion Methods 

	}//end HyperLink()
	
}
