/*
 * Defines the table node types: a table that holds rows, a row that holds cells, and two cell
 * kinds that both render as td. One cell kind holds child nodes and the other holds a text value.
 * Each type returns its fixed tag name and passes Attributes and ContainingNodes straight through
 * to the inherited fields. The cell types map their Wrap, Rows and Cols setters onto nowrap,
 * rowspan and colspan attribute entries, so the attribute collection must exist when those setters
 * run.
 */
using System.Collections;
using System.Collections.Specialized;
using System.Web;

namespace Html
{
	public class Table:BaseNodeContainerNode 
	{
		public Table()
		{}

		#region Properties (7) 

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

		public override string NodeName 
		{
			get 
			{
				return "table";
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

	}//end Table()
	
	public class TableRow:BaseNodeContainerNode 
	{

		public TableRow()
		{}

		#region Properties (5) 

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

		public override string NodeName 
		{
			get 
			{
				return "tr";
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
		//Contains TD nodes
	
		#endregion Properties 

	}//end TableRow()
	
public class TableNodeCell:BaseNodeContainerNode 
	{

		public TableNodeCell()
		{}

		#region Properties (7) 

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
		
		/// <summary>
		/// The initial true is only the field value. Nothing is written to the attributes until
		/// Wrap is assigned; after that, false adds nowrap and true removes it.
		/// </summary>
		private bool _wrap=true;
		public  bool Wrap 
		{
			get 
			{
				return _wrap;
			}
			set 
			{
				_wrap = value;
				if(! _wrap)
					_attributes["nowrap"] = "true";
				else
					_attributes.Remove("nowrap");
			}
		}
		
		private int _rows,_cols;
		public  int Rows 
		{
			get 
			{
				return _rows;
			}
			set 
			{
				_rows = value;
				// The indexer replaces any earlier rowspan value, so setting Rows to 3 and then 2
				// leaves rowspan "2".
				_attributes["rowspan"] = _rows.ToString();
			}
		}

		public  int Cols 
		{
			get 
			{
				return _cols;
			}
			set 
			{
				_cols = value;
				// Works the same way as Rows: Cols = 7 stores colspan "7" and replaces any earlier
				// value.
				_attributes["colspan"] = _cols.ToString();
			}
		}

		
		public override string NodeName 
		{
			get 
			{
				return "td";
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
		//Contains BaseNode objects
		
		#endregion Properties 

	}//end TableNodeCell()
	
	public class TableTextCell:BaseTextContainerNode 
	{

		public TableTextCell()
		{}
		#region Properties (8) 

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

		
		/// <summary>
		/// This field starts false, unlike in TableNodeCell. As there, no nowrap entry is written
		/// until the setter runs.
		/// </summary>
		private bool _wrap;
		public  bool Wrap 
		{
			get 
			{
				return _wrap;
			}
			set 
			{
				_wrap = value;
				if(! _wrap)
					_attributes["nowrap"] = "true";
				else
					_attributes.Remove("nowrap");
			}
		}
		
		
		private int _rows,_cols;
		public  int Rows 
		{
			get 
			{
				return _rows;
			}
			set 
			{
				_rows = value;
				_attributes["rowspan"] = _rows.ToString();
			}
		}

		public  int Cols 
		{
			get 
			{
				return _cols;
			}
			set 
			{
				_cols = value;
				_attributes["colspan"] = _cols.ToString();
			}
		}

		
		public override string NodeName 
		{
			get 
			{
				return "td";
			}
		}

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
		
		#endregion Properties 	
	
	}//end TableTextCell()
}
