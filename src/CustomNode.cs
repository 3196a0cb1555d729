/*
 * Provides the three node kinds (empty, text container and node container) with a tag name chosen
 * at run time. NodeName returns whatever CustomNodeName last stored, and attributes, value and
 * children pass through to the inherited fields.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Web;

namespace Html
{
	public class CustomEmptyNode :BaseEmptyNode
	{
		#region Properties (3) 

		
		/// <summary>
		/// This field stays null until CustomNodeName is set, and NodeName returns it unchanged, so
		/// NodeName is null until then.
		/// </summary>
		private string _nodename;
		
		public string CustomNodeName 
		{
			get 
			{
				return _nodename;
			}
			set 
			{
				_nodename = value;
			}
		}

		public override string NodeName 
		{
			get 
			{
				return _nodename;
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

	}//end CustomEmptyNode()

	public class CustomTextContainerNode:BaseTextContainerNode 
	{
		#region Properties (5) 

		
		/// <summary>
		/// Same rule as in CustomEmptyNode: NodeName echoes this field and is null until
		/// CustomNodeName is assigned.
		/// </summary>
		private string _nodename;
		
		public  string CustomNodeName 
		{
			get 
			{
				return _nodename;
			}
			set 
			{
				_nodename = value;
			}
		}//end CustomNodeName

		public override string Value 
		{
			get 
			{
				return _value;
			}
			set 
			{
				_value = value;
			}
		}//end Value

		public override string NodeName 
		{
			get 
			{
				return _nodename;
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

	public class CustomNodeContainerNode:BaseNodeContainerNode 
	{
		#region Properties (6) 

		
		/// <summary>
		/// NodeName echoes this field as well, so it is null until CustomNodeName is assigned.
		/// </summary>
		private string _nodename;
		
		public  string CustomNodeName 
		{
			get 
			{
				return _nodename;
			}
			set 
			{
				_nodename = value;
			}
		}//end CustomNodeName

		public override string NodeName 
		{
			get 
			{
				return _nodename;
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
	}//end CustomNodeContainerNode()
}
