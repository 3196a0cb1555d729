/*
 * Defines simple element nodes: paragraph and div containers that pass their attributes and
 * children through to the inherited fields, and hr and br empty nodes that differ only in tag
 * name.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;

namespace Html
{
	/// <summary>
	/// Summary description for Paragraph.
	/// </summary>
	public class Paragraph:BaseNodeContainerNode
	{
		public Paragraph()
		{}

		#region Properties (6) 

		public override string NodeName 
		{
			get 
			{
				return "p";
			}
		}
		public override NameValueCollection Attributes {
			get { return _attributes; }
			set { _attributes = value; }
		}

		
		public override ArrayList ContainingNodes 
		{
			get 
			{
				return _containingnodes;
			}
			set 
			{
				_containingnodes = value;
			}
		}
		
		
		#endregion Properties 
	
	}//end Paragraph()

	public class Divider:BaseNodeContainerNode
	{

		public Divider()
		{}

		#region Properties (5) 

		public override string NodeName 
		{
			get 
			{
				return "div";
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
		
		public override ArrayList ContainingNodes {
			get { return _containingnodes; }
			set { _containingnodes = value; }
		}
		
		#endregion Properties 
	
	}//end Divider()

	/// <summary>
	/// Horizontal Rule
	/// </summary>
	public class HLine:BaseEmptyNode
	{

		public HLine()
		{}

		#region Properties (3) 

		/// <summary>
		/// hr has no children, which is why HLine derives from the empty-node base rather than a
		/// container base.
		/// </summary>
		public override string NodeName 
		{
			get 
			{
				return "hr";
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
	}

	/// <summary>
	/// NewLine declares no constructor, so it is created through the default one, as Value does.
	/// </summary>
	public class NewLine:BaseEmptyNode
	{

		#region Properties (3) 

		public override string NodeName 
		{
			get 
			{
				return "br";
			}
		}

		
		/// <summary>
		/// Each read creates a new NewLine and returns its Write() output, so line-break markup can
		/// be had without keeping a node.
		/// </summary>
		public static string Value 
		{
			get 
			{
				return new NewLine().Write();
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

		
		#endregion Properties 
	
	}//end NewLine()

}
