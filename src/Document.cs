using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Web;

namespace Html 
{
	/// <summary>
	/// The Document class represents an HTML document.
	/// </summary>
	public class Document:BaseNodeContainerNode 
	{
		#region Properties (7) 

		/// <summary>
		/// DocTypeDeclaration property gets the Reference for the HTML Version Used
		/// </summary>
		/// <remarks>The DocType Declaration will always be &lt;!doctype html&gt;.</remarks>
		/// <example>DocTypeDeclaration = &lt;!doctype html&gt;</example>
		public string DocTypeDeclaration
		{
			get
			{
				return "<!doctype html>";
			}

		}

		private Head _head;
		/// <summary>
		/// Head property gets or sets the document Head object
		/// </summary>
		public Head Head 
		{
			get 
			{
				return _head;
			}
			set 
			{
				_head = value;
			}
		}

		private Body _body;
		/// <summary>
		/// Body property gets or sets the document Body object.
		/// </summary>
		public Body Body 
		{
			get 
			{
				return _body;
			}
			set 
			{
				_body = value;
			}
		}

		private FrameSet _frameset;
		/// <summary>
		/// FrameSet property gets or sets the documents FrameSet object, if present.
		/// </summary>
		public FrameSet FrameSet 
		{
			get 
			{
				return _frameset;
			}
			set 
			{
				_frameset = value;
			}
		}

		#endregion Properties 

		#region Construction (1) 

		/// <summary>
		/// Head and Body are created at once, so writing never meets a null head or body unless the
		/// caller has set one to null.
		/// </summary>
		public Document()
		{
			_head = new Head();
			_body = new Body();
		}

		#endregion Construction 

		#region Methods (3) 
		// Public Methods (1) 

		public string HtmlToString()
		{
			// When a FrameSet is present it replaces the body and Body is not written at all.
			string midtag = _frameset != null? _frameset.Write():_body.Write();
			return DocTypeDeclaration + "<html>" + _head.Write() + midtag + "</html>";
		}

		public void HtmlToStream(System.IO.StreamWriter StreamToWrite)
		{
			// The doctype and the html element are written around the nodes here, not by the base
			// container.
			StreamToWrite.Write(DocTypeDeclaration + "<html>");
			_head.Write(StreamToWrite);

			if(null != _frameset)
				_frameset.Write(StreamToWrite);
			else
				_body.Write(StreamToWrite);

			StreamToWrite.Write("</html>");
		}

		#endregion Methods 
		#region Properties (5) 

		public override string NodeName 
		{
			get 
			{
				return "html";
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

		
		public override ArrayList ContainingNodes 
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

		#endregion Properties 
	}
}
