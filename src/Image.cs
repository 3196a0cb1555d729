using System.Collections.Specialized;
using System.Web;


namespace Html
{
	/// <summary>
	/// Summary description for Image.
	/// </summary>
	public class Image: BaseEmptyNode
	{
		public Image()
		{}

		#region Properties (6) 

		private string _url;
		/// <summary>
		/// Url property gets or sets the Image url.
		/// </summary>
		public string Url
		{
			set
			{
				_url = value;
				// Setting Url also writes the "src" attribute.
				_attributes["src"] = _url;
			}
			get
			{
				return _url;
			}
		}

		private int _height;
		/// <summary>
		/// Height property gets or sets the height of the Image.
		/// </summary>
		public int Height
		{
			set
			{
				_height = value;
				// Height and Width are written as whole numbers of pixels, for example
				// height="40".
				_attributes["height"] = _height.ToString();
			}
			get
			{
				return _height;
			}
		}

		private int _width;
		/// <summary>
		/// Width property gets or sets the width of the Image.
		/// </summary>
		public int Width
		{
			set
			{
				_width = value;
				_attributes["width"] = _width.ToString();
			}
			get
			{
				return _width;
			}
		}

		public override string NodeName 
		{
			get 
			{
				return "img";
			}
		}
		
		public override NameValueCollection Attributes 
		{
			get 
			{
				return _attributes;
			}
			set 
			{
				_attributes = value;
			}
		}
		
		#endregion Properties 
	
	} //end Image()
}
