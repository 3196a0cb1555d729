/*
 * Builds HTML markup from a tree of node objects, each able to render itself either to a string or
 * straight to a StreamWriter. Three rendering bases cover the element shapes. Empty elements close
 * themselves with "/>". Container elements write their child nodes between an opening and a
 * closing tag. Text elements write one value between tags, HTML-encoded unless the tag is script
 * or style or a hyperlink wraps the text. Most concrete classes supply a tag name and typed
 * properties whose setters copy values into the shared attribute collection, so an attribute
 * appears only once its property has been set; Head and Body assemble the page sections, with Head
 * writing its parts in a fixed order.
 */
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Web;
using System.Collections.Specialized;

namespace Html{
	#region Base Classes

	/// <summary>
	/// This is the base Html document class
	/// </summary>
	public abstract class BaseNode{

		#region vars
		/// <summary>
		/// Maps each attribute name to its value and is written out in the order the keys were
		/// first added. A value of exactly string.Empty is skipped on output, so assigning "" hides
		/// an attribute without removing its key. A subclass Attributes setter that swaps this
		/// collection drops whatever Id, Name or StyleClass had placed in the old one, while their
		/// backing fields keep their values.
		/// </summary>
		protected System.Collections.Specialized.NameValueCollection _attributes = new NameValueCollection();
		private string _id;
		private string _name;
		private string _styleclass;
		#endregion

		#region properties
		protected abstract string Type{ get; }

		/// <summary>
		/// Text placed right after "&lt;" in the opening tag and after "&lt;/" in a closing tag.
		/// Input classes embed their type attribute here, e.g. input type="text", so it always
		/// comes before any attribute from the collection.
		/// </summary>
		public abstract string NodeName{ get; }

		/// <summary>
		/// Id of the element
		/// </summary>
		public string Id{
			get{ return _id;}
			set{
				_id = value;
				// Setting Id also sets the id attribute, and Name and StyleClass below work the
				// same way. A later set replaces the earlier value instead of adding a second one.
				_attributes["id"] = _id;
			}
		}

		/// <summary>
		/// Name of the element
		/// </summary>
		public string Name{
			get{ return _name; }
			set{
				_name = value;
				_attributes["name"]=_name;
			}
		}

		/// <summary>
		/// The element class
		/// </summary>
		public string StyleClass{
			get{ return _styleclass; }
			set{
				_styleclass = value;
				_attributes["class"]= _styleclass;
			}
		}

		/// <summary>
		/// In the classes that return _attributes, this hands out the same collection Write
		/// iterates, and assigning it replaces the node's whole attribute set.
		/// </summary>
		public abstract System.Collections.Specialized.NameValueCollection Attributes{
			get;
			set;
		}
		#endregion
		#region public methods
		/// <summary>
		/// The string overload returns the finished markup. The stream overload writes each piece
		/// to StreamToWrite as it goes and neither flushes nor closes the writer.
		/// </summary>
		public abstract string Write();
		public abstract void Write(StreamWriter StreamToWrite);
		#endregion
	}

	/// <summary>
	/// Base for elements with an opening tag, child nodes and a closing tag. Children are rendered
	/// by their own Write, so nested containers recurse through this class.
	/// </summary>
	public abstract class BaseNodeContainerNode : BaseNode {
	
		#region vars
		/// <summary>
		/// Holds child nodes in an untyped ArrayList. Every entry must be a BaseNode: Write casts
		/// each one, and any other type throws InvalidCastException when the node is written, not
		/// when it is added.
		/// </summary>
		protected ArrayList _containingnodes= new ArrayList();
		#endregion

		#region propterties
		protected override string Type
		{
			get{ return "NodeContainerNode"; }
		}

		public abstract override string NodeName
		{
			get;
		}

		public abstract override System.Collections.Specialized.NameValueCollection Attributes
		{
			get;
			set;
		}

		public abstract ArrayList ContainingNodes
		{
			get;
			set;
		}
		#endregion
		#region public methods
		/// <summary>
		/// Trace for a RequestForm with Method POST and Action "/send" that holds one TextNode
		/// "Hi". The output is "&lt;form", then " method=\"POST\" " and " action=\"/send\" ", then
		/// "&gt;", "Hi" and "&lt;/form&gt;". Each attribute carries a leading and a trailing space,
		/// so neighbouring attributes end up two spaces apart.
		/// </summary>
		public override string Write(){
			System.Text.StringBuilder datastream = new System.Text.StringBuilder();

			datastream.Append("<" + NodeName);

			for (int key=0; key < _attributes.Count; key++){
				// Only an exact empty string is skipped. HtmlAttributeEncode escapes characters
				// such as & and the double quote, so a"b is written as a&quot;b inside the quotes.
				if(_attributes[key] != string.Empty)
				{
					datastream.Append(" " + _attributes.GetKey(key) + "=\"" + HttpUtility.HtmlAttributeEncode(_attributes[key]) + "\" ");
				}
			}

			datastream.Append(">");

			// Children are written in insertion order, and a child that is itself a container
			// recurses into this same method.
			for(int element=0; element < _containingnodes.Count; element++)
			{
				datastream.Append(((BaseNode)_containingnodes[element]).Write());
			}

			datastream.Append("</" + NodeName + ">");
			return datastream.ToString();
		}

		/// <summary>
		/// Same sequence as the string overload, but each piece goes straight to the writer with
		/// nothing buffered here. An exception partway through leaves a partial element in the
		/// stream.
		/// </summary>
		public override void Write(StreamWriter StreamToWrite)
		{
			StreamToWrite.Write("<" + NodeName);

			for (int key=0; key < _attributes.Count; key++){
				if(_attributes[key] != string.Empty)
				{
					StreamToWrite.Write(" " + _attributes.GetKey(key) + "=\"" + HttpUtility.HtmlAttributeEncode(_attributes[key]) + "\" ");
				}
			}

			StreamToWrite.Write(">");

			for(int element=0; element < _containingnodes.Count; element++)
			{
				((BaseNode)_containingnodes[element]).Write(StreamToWrite);
			}
					
			StreamToWrite.Write("</" + NodeName + ">");
		}
		#endregion
	}

	/// <summary>
	/// A form element whose children are written between &lt;form&gt; and &lt;/form&gt;. Target,
	/// Method and Action each add their attribute only once assigned.
	/// </summary>
	public class RequestForm : BaseNodeContainerNode {

		#region constructors
		public RequestForm()
		{
		}
		#endregion

		#region vars
		private String _action;
		private RequestForm.Methods _method;
		private String _target;
		#endregion

		#region properties

		/// <summary>
		/// The target window where to show the result
		/// </summary>
		public string Target
		{
			get{ return _target; }
			set{
				_target=value;
				_attributes["target"]=_target;    
			}
		}

		/// <summary>
		/// The Method setter writes the enum name, so the attribute reads "GET" or "POST" in
		/// capitals.
		/// </summary>
		public enum Methods{GET, POST}

		/// <summary>
		/// The request method GET or POST
		/// </summary>
		public RequestForm.Methods Method
		{
			get{ return _method; }
			// Until Method is assigned, no method attribute exists, even though the field already
			// reads GET, the enum's first member.
			set{
				_method=value;
				_attributes["method"] = _method.ToString();
			}
		}

		/// <summary>
		/// The url where the data should be send to
		/// </summary>
		public string Action
		{
			get{ return _action; }
			set{
				_action=value;
				_attributes["action"]=_action;
			}
		}

		public override string NodeName
		{
			get{return "form";}
		
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
	    }

	    public override ArrayList ContainingNodes
	    {
		    get{ return _containingnodes; }
		    set{_containingnodes = value;}
	    }
	}
    #endregion

	/// <summary>
	/// Base for elements without content. It writes the opening tag with its attributes and ends
	/// with "/&gt;", with no closing tag.
	/// </summary>
	public abstract class BaseEmptyNode : BaseNode{

		#region constructors
		public BaseEmptyNode(){}
		#endregion

		#region properties
		protected override string Type
		{
			get{ return "EmptyNode"; }
		}
		public abstract override string NodeName
		{
			get;
		}

		public abstract override System.Collections.Specialized.NameValueCollection Attributes
		{
			get;
			set;
		}
		#endregion

		#region public methods
		/// <summary>
		/// Trace for a HiddenInput with Name "id" and Value "7". The output is "&lt;input
		/// type=\"hidden\"", then " name=\"id\" ", then " value=\"7\" ", then "/&gt;", giving
		/// &lt;input type="hidden" name="id"  value="7" /&gt;.
		/// </summary>
		public override string Write()
		{
			System.Text.StringBuilder datastream = new System.Text.StringBuilder();

			datastream.Append("<" + NodeName);

			for (int key=0; key < _attributes.Count; key++){
				if(_attributes[key] != string.Empty)
				{
					datastream.Append(" " + _attributes.GetKey(key) + "=\"" + HttpUtility.HtmlAttributeEncode(_attributes[key]) + "\" ");
				}
			}

			datastream.Append("/>");
			return datastream.ToString();
		}

		/// <summary>
		/// Writes the same pieces as Write() directly to the stream.
		/// </summary>
		public override void Write(StreamWriter StreamToWrite)
		{
			StreamToWrite.Write("<" + NodeName);

			for (int key=0; key < _attributes.Count; key++){
				if(_attributes[key] != string.Empty)
				{
					StreamToWrite.Write(" " + _attributes.GetKey(key) + "=\"" + HttpUtility.HtmlAttributeEncode(_attributes[key]) + "\" ");
				}
			}

			StreamToWrite.Write("/>");
		}
		#endregion
	}
	#endregion


	/// <summary>
	/// This is the base Html document class for Input tags
	/// </summary>
	public class PushButton : BaseEmptyNode{
        #region Vars
		private String _value;
		private String _onclick;
        private bool _enabled=true;
		#endregion
		#region var properties
        /// <summary>
        /// Enabled starts true with no disabled attribute. Setting false adds disabled="true", and
        /// setting true removes the key entirely, so toggling back leaves nothing behind.
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set {
                _enabled = value;
                if (!_enabled)
                    _attributes["disabled"] = "true";
                else
                    _attributes.Remove("disabled");
            }
        }
  		/// <summary>
		/// A javascript function which will be executed when the button is pressed
		/// </summary>
		public string OnClick
		{
			get{ return _onclick; }
			set{
				_onclick=value;
				// Goes through the Attributes property, which here returns _attributes, so the
				// value lands in the collection Write reads.
				Attributes["onclick"]=_onclick;
			}
		}
		#endregion
		#region constructors
        public PushButton() { }
		#endregion
		#region var properties
		/// <summary>
		/// The buttons value seen by the user
		/// </summary>
		public string Value
		{
			get{ return _value; }
			set{
				_value=value;
				Attributes["value"]=_value;
			}
		}

		public override string NodeName
		{
			// Because the type attribute is part of the tag name, it precedes every attribute from
			// the collection.
			get{return "input type=\"button\"";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}
		#endregion
	}


	/// <summary>
	/// Groups option buttons and tick boxes under one name
	/// </summary>
	public class SelectGroup : BaseEmptyNode{
        #region props
	    /// <summary>
	    /// Group name kept only in this field. Unlike BaseNode.Name, setting it adds nothing to the
	    /// attribute collection.
	    /// </summary>
	    private String _name;

	    public string Name
	    {
		    get { return _name; }
		    set { _name = value; }
	    }

	    protected override string Type
        {
            get { return "SelectGroup"; }
        }
	
        /// <summary>
        /// Writes nothing, so a group placed among other nodes adds no markup. OptionButton and
        /// TickBox constructors copy its name into their own name attribute.
        /// </summary>
        public override string Write()
        {
            return string.Empty;
        }

        public override void Write(StreamWriter StreamToWrite)
        {
            StreamToWrite.Write(string.Empty);
        }

        public override string NodeName
        {
            get { throw new Exception("The method or operation is not implemented."); }
        }

        public override System.Collections.Specialized.NameValueCollection Attributes
        {
            get{throw new Exception("The method or operation is not implemented.");}
            set { throw new Exception("The method or operation is not implemented."); }
        }
        #endregion
        #region constructors
        /// <summary>
        /// Fixes the group name at construction. Buttons created afterwards copy whatever Name
        /// holds at the moment each one is built.
        /// </summary>
        public SelectGroup(string GroupName)
        {
            _name = GroupName;
        }
        #endregion
    }

	/// <summary>
	/// This is the base Html document class for Input tags
	/// </summary>
	public class OptionButton : BaseEmptyNode{

        #region Vars
		private String _value;
		private bool _checked=false;
		#endregion
		#region var properties
		/// <summary>
		/// The value which will be seen by the user
		/// </summary>
		public string Value
		{
			get{ return _value; }
			set{
				_value=value;
				Attributes["value"]=_value;
			}
		}
		
		/// <summary>
		/// Checked status
		/// </summary>
		public bool Selected
		{
			get{ return _checked; }
			set{
				// True writes checked="True", the text bool.ToString gives, and false removes the
				// attribute. Browsers treat the presence of checked, not its text, as the checked
				// state.
				_checked=value;
				if (_checked)
					Attributes["checked"] = _checked.ToString();
				else
					Attributes.Remove("checked");
			}
		}
		#endregion
		#region constructors
        public OptionButton()
        { }
        /// <summary>
        /// Copies Group.Name into the name attribute once, so radio buttons built from the same
        /// group share a name and act as one choice. The base Name property is not set this way and
        /// still reads null, and a later change to the group's name is not picked up.
        /// </summary>
        public OptionButton(SelectGroup Group)
        {
            Attributes["name"] = Group.Name;
        }
		#endregion
		#region Overridden overrides
		public override string NodeName
		{
			get{return "input type=\"radio\"";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for Input tags
	/// </summary>
	public class TickBox : BaseEmptyNode{

		#region Vars
		private String _value;
		private bool _checked=false;
		#endregion
		#region var properties
		/// <summary>
		/// The value which will be seen by the user
		/// </summary>
		public string Value
		{
			get{ return _value; }
			set{
				_value=value;
				Attributes["value"]=_value;
			}
		}
		
		/// <summary>
		/// Checked status
		/// </summary>
		public bool Selected
		{
			get{ return _checked; }
			set{
				_checked=value;
				// Same rule as OptionButton: checked="True" while selected, no checked attribute
				// otherwise.
				if (_checked)
					Attributes["checked"] = _checked.ToString();
				else
					Attributes.Remove("checked");
			}
		}
		#endregion
		#region constructors
        public TickBox()
        { }
        /// <summary>
        /// Same one-time name copy as OptionButton, so tick boxes built from one group are
        /// submitted under a shared name.
        /// </summary>
        public TickBox(SelectGroup Group)
        {
            Attributes["name"] = Group.Name;
        }
		#endregion
		#region Overridden overrides
		public override string NodeName
		{
			get{return "input type=\"checkbox\"";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{				_attributes=value;}
		}
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for Input tags
	/// </summary>
	public class TextInput : BaseEmptyNode{

		#region Vars
		private String _value;
		private String _onchange;
		#endregion
		#region var properties
		/// <summary>
		/// A javascript function which will be executed when the text box is modified
		/// </summary>
		public string OnChange
		{
			get{ return _onchange; }
			set{
				_onchange=value;
				// Stored as the onchange attribute and attribute-encoded at write time, so a
				// script containing double quotes becomes &quot; inside the quoted value.
				Attributes["onchange"]=_onchange;
			}
		}

		public override string NodeName
		{
			get{return "input type=\"text\"";}
		}

		/// <summary>
		/// The value of the text box
		/// </summary>
		public string Value
		{
			get{ return _value; }
			set{
				_value=value;
				// Value lands in the value attribute and is encoded only at write time, e.g. a&b
				// is written as a&amp;b while the property still returns a&b.
				_attributes["value"]=_value;    
			}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}
		#endregion
		#region constructors
        public TextInput()
        { }
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for select tags
	/// </summary>
	public class SelectBox : BaseNodeContainerNode{

		#region Vars
		private String _onchange;
		#endregion
		#region var properties
		/// <summary>
		/// A javascript function which will be executed when the selection is when changed
		/// </summary>
		public string OnChange
		{
			get{ return _onchange; }
			set{
				_onchange=value;
				Attributes["onchange"]=_onchange;
			}
		}
		#endregion
		#region constructors
        public SelectBox()
        { }
		#endregion

		#region Overidden overrides
		/// <summary>
		/// Children such as SelectItem nodes are written between &lt;select&gt; and &lt;/select&gt;
		/// in list order.
		/// </summary>
		public override string NodeName
		{
			get{return "select";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}

		public override ArrayList ContainingNodes
		{
			get{return _containingnodes;}
			set{_containingnodes=value;}
		}
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for multiple select tags
	/// </summary>
	public class MultiSelectBox : BaseNodeContainerNode{

		#region Vars
		private String _onchange;
		private int _listlength;
		#endregion
		#region var properties
		/// <summary>
		/// A javascript function which will be executed when the selection is when changed
		/// </summary>
		public string OnChange
		{
			get{ return _onchange; }
			set{
				_onchange=value;
				Attributes["onchange"]=_onchange;
			}
		}

		/// <summary>
		/// The length of the list
		/// </summary>
		public int ListLength
		{
			get{ return _listlength; }
			// ListLength sets size, the number of visible rows; e.g. 5 writes size="5". Before it
			// is set no size attribute exists, even though the field reads 0.
			set{
				_listlength=value;
				Attributes["size"]=_listlength.ToString();
			}
		}	
		#endregion
		#region constructors
		public MultiSelectBox()
		{
			// Every instance starts with multiple="true". Because this key is added before any
			// property is set, it is written first among the attributes.
			_attributes["multiple"]="true";
		}
		#endregion

		#region overidden overrides
		public override string NodeName
		{
			get{return "select";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}

		public override ArrayList ContainingNodes
		{
			get { return _containingnodes; }
			set { _containingnodes = value; }
		}
		#endregion
	}

	/// <summary>
	/// This is the base document class for elements that contain text
	/// </summary>
	public abstract class BaseTextContainerNode : BaseNode{

		#region vars
		/// <summary>
		/// Optional link. When set, Write emits the link's Insert result for the text in place of
		/// the encoded text.
		/// </summary>
		private HyperLink _hyperlink;
		/// <summary>
		/// Text between the tags. It is internal, so the Value overrides and ScriptBlock.FromFile
		/// read and fill one shared field.
		/// </summary>
		internal String _value;
		#endregion

		#region vars properties
		public HyperLink Hyperlink
		{
			get{ return _hyperlink; }
			set
			{
				_hyperlink=value;
			}
		}

		public abstract override string NodeName
		{
			get;
		}

		public abstract string Value
		{
			get;
			set;
		}


		public abstract override System.Collections.Specialized.NameValueCollection Attributes
		{
			get;
			set;
		}
		#endregion
		#region protected overrides
		protected override string Type
		{
			get{return "TextContainerNode";}
		}
		#endregion
		#region constructors
		public BaseTextContainerNode() {}
		#endregion
		#region public overrides
		/// <summary>
		/// Trace for a ListItem with Value "a&lt;b" and no hyperlink. The output is "&lt;li", no
		/// attributes, "&gt;", then HtmlEncode gives "a&amp;lt;b", then "&lt;/li&gt;", so the
		/// result is &lt;li&gt;a&amp;lt;b&lt;/li&gt;.
		/// </summary>
		public override string Write()
		{
			System.Text.StringBuilder datastream = new System.Text.StringBuilder();

			datastream.Append("<" + NodeName);

			for (int key=0; key < _attributes.Count; key++){
				if(_attributes[key] != string.Empty)
				{
					datastream.Append(" " + _attributes.GetKey(key) + "=\"" + HttpUtility.HtmlAttributeEncode(_attributes[key]) + "\" ");
				}
			}

			datastream.Append(">");

			// The hyperlink check comes first, so a linked script or style node also takes the
			// link path.
			if (null!=_hyperlink)
				datastream.Append(_hyperlink.Insert(_value));
			// Text is HTML-encoded; script and style content is code and is written as it stands.
			else if (NodeName == "script" || NodeName == "style")
				datastream.Append(_value);
			else
				datastream.Append(HttpUtility.HtmlEncode(_value));

			datastream.Append("</" + NodeName + ">");
			return datastream.ToString();
		}

		/// <summary>
		/// Same branches as Write(); keep the two in step when changing either.
		/// </summary>
		public override void Write(StreamWriter StreamToWrite)
		{
			StreamToWrite.Write("<" + NodeName);

			for (int key=0; key < _attributes.Count; key++){
				if(_attributes[key] != string.Empty)
				{
					StreamToWrite.Write(" " + _attributes.GetKey(key) + "=\"" + HttpUtility.HtmlAttributeEncode(_attributes[key]) + "\" ");
				}
			}

			StreamToWrite.Write(">");

			if (null!=_hyperlink)
				StreamToWrite.Write(_hyperlink.Insert(_value));
			else if (NodeName == "script" || NodeName == "style")
				StreamToWrite.Write(_value);
			else
				StreamToWrite.Write(HttpUtility.HtmlEncode(_value));

			StreamToWrite.Write("</" + NodeName + ">");
		}
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for box items in a select box
	/// </summary>
	public class SelectItem : BaseTextContainerNode{

		#region vars
		private bool _selected=false;
		private string _itemvalue;
		#endregion

		#region var properties
		/// <summary>
		/// If the item is selected or not
		/// </summary>
		public bool Selected
		{
			get{ return _selected; }
			set{
				_selected=value;
                // selected="True" while set, and the key is removed when cleared.
                if (_selected)
                    Attributes["selected"] = _selected.ToString();
                else
                    Attributes.Remove("selected");
			}
		}

		/// <summary>
		/// The value of the selected option
		/// </summary>
		public String ItemValue
		{
			// ItemValue is the submitted value attribute, while Value is the visible text between
			// the option tags. For example, ItemValue "nl" with Value "Dutch" gives <option
			// value="nl" >Dutch</option>.
			get{ return _itemvalue; }
			set{
				_itemvalue=value;
				Attributes["value"]=_itemvalue;
			}
		}

		public override string NodeName
		{
			get{return "option";}
		}

		public override string Value
		{
			get{ return _value; }
			set{_value=value;}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}
		#endregion
		#region constructors
        public SelectItem()
        { } 
		#endregion
    }

	/// <summary>
	/// This is the base Html document class for Input tags
	/// </summary>
	public class HiddenInput : BaseEmptyNode{

		#region vars
		private string _value;     
		#endregion
		#region var properties
		/// <summary>
		/// The value of the hidden item
		/// </summary>
		public String Value
		{
			get{ return _value; }
			set{
				_value = value;
				// Writes the incoming value itself into the attribute, which holds the same text
				// as the field.
				_attributes["value"]=value;    
			}
		}
		
		public override string NodeName
		{
			get{return "input type=\"hidden\"";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}
		#endregion

		#region constructors
        public HiddenInput()
        { }
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for standard text
	/// </summary>
	public class TextNode : BaseEmptyNode{
		#region vars
		/// <summary>
		/// Text written with no tag around it and with no attributes.
		/// </summary>
		private string _value;
		/// <summary>
		/// Encode defaults to true. With false the text is written exactly as given, so markup in
		/// Value reaches the page as markup.
		/// </summary>
		private bool _encode=true;
		#endregion

		#region properties
		/// <summary>
		/// The value of the text item
		/// </summary>
		public string Value
		{
			get{ return _value; }
			set{ _value=value; }
		}

		public bool Encode
		{
			get{ return _encode; }
			set{_encode=value;}
		}
		#endregion
		#region constructors
        public TextNode()
        { }
		#endregion

		#region overidden overrides
		#region Protected overrides
		protected override string Type
		{
			get{ return "TextNode"; }
		}
		#endregion
		#region public overrides
		/// <summary>
		/// Does not call the base Write, so no tag and no attributes appear. Value "x &amp; y"
		/// gives "x &amp;amp; y", or "x &amp; y" unchanged when Encode is false.
		/// </summary>
		public override string Write()
		{
			if(Encode)
				return HttpUtility.HtmlEncode(Value);
			else
				return Value;
		}

        public override void Write(StreamWriter StreamToWrite)
        {
            if (Encode)
                StreamToWrite.Write(HttpUtility.HtmlEncode(Value));
            else
                StreamToWrite.Write(Value);
        }

        public override string NodeName
        {
            get {throw new Exception("The method or operation is not implemented."); }
        }

        public override System.Collections.Specialized.NameValueCollection Attributes
        {
            get{throw new Exception("The method or operation is not implemented.");}
            set { throw new Exception("The method or operation is not implemented.");}
        }
	    #endregion
	    #endregion

	}

	/// <summary>
	/// A ul element used as a menu. Its children, such as MenuItem and SubMenu nodes, are written
	/// between the tags.
	/// </summary>
	public class Menu : BaseNodeContainerNode
	{
		#region properties
        /// <summary>
        /// Each read builds a new ScriptBlock holding the toggleDisplay function. The block has to
        /// be placed in the page once for the toggleDisplay calls that SubMenu builds to find a
        /// function.
        /// </summary>
        public ScriptBlock ToggleMenu
        {
            get
            {
                // Hides every UL element on the page, shows the one whose id matches, then walks
                // up the parent chain showing each UL ancestor so a nested menu stays reachable.
                // The catch lets the bubbling stop fail without an error.
                string AttachedJavaScript = @"function toggleDisplay(id, event){
										var ul=document.getElementsByTagName('UL'); 
										
										for(var i=0;i<ul.length;i++){
										   ul[i].style.display = 'none' ;
										}
										if(document.getElementById(id)){
											document.getElementById(id).style.display = 'block';
											var parent = document.getElementById(id).parentNode;		
											while(parent){
											  if(parent.tagName == 'UL')
												parent.style.display = 'block';
											  parent = parent.parentNode;
											}
										}
										try{ event.cancelBubble = true; } catch(e){} //stop further event-firing
									}";

                ScriptBlock ScriptToggle = new ScriptBlock();
                ScriptToggle.Value = AttachedJavaScript;

                return ScriptToggle;
            }
        }

		private bool _visible;
		public bool Visible
		{
			get{ return _visible; }
			set{
				// True writes style "" and Write skips empty values, so no style attribute
				// appears; false writes display:none. The key stays in the collection either way,
				// and any style set earlier through Attributes is overwritten.
				if (value)
					_attributes["style"] = "";
				else
					_attributes["style"] = "display:none;";
				_visible = value;
			}
		}

		public override string NodeName
		{
			get{return "ul";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}
		public override ArrayList ContainingNodes
		{
			get { return _containingnodes; }
			set { _containingnodes = value; }
		}
		#endregion
		#region constructors
		public Menu()
		{
		}
		#endregion
	}

	public class MenuItem : BaseTextContainerNode
	{
		#region vars
		private string _onclick;
		#endregion
		#region constructors
        public MenuItem()
        { }
		/// <summary>
		/// Wraps the item text in a new HyperLink pointing at Url, so Write takes the link branch
		/// instead of encoding Value itself.
		/// </summary>
		public MenuItem(string Url)
		{
			HyperLink link = new HyperLink();
			link.Url = Url;
			Hyperlink = link;
		}
		#endregion

		#region properties
		public string OnClick
		{
			get{return _onclick;}
			set
			{
				_onclick = value;
				// Written as the onclick attribute of the li and attribute-encoded at write time.
				_attributes["onclick"] = _onclick;
			}
		}

		public override string NodeName
		{
			get{return "li";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}

		public override string Value
		{
			get{return _value;}
			set{_value = value;}
		}
		#endregion
	}

    /// <summary>
    /// An li holding an optional text node and a nested Menu. DoToggle holds the JavaScript call
    /// that opens that menu.
    /// </summary>
    public class SubMenu : BaseNodeContainerNode
    {
        private string _onclick;
        private string _value;
        /// <summary>
        /// Starts as JavaScript("void()") and is replaced each time ListMenu is assigned.
        /// </summary>
        private JavaScript _dotoggle;
        public string OnClick
        {
            get { return _onclick; }
            set
            {
                _onclick = value;
                _attributes["onclick"] = _onclick;
            }
        }
        public JavaScript DoToggle
        {
            get { return _dotoggle; }
        }
        public SubMenu()
        {
            _dotoggle = new JavaScript("void()");
        }

        public string Value
        {
            get { return _value; }
            set
            {
                // Each set appends a new TextNode to the children, so setting Value twice writes
                // both texts while the field keeps only the last. The text is HTML-encoded because
                // TextNode.Encode defaults to true.
                _value = value;

                TextNode valuenode = new TextNode();
                valuenode.Value = _value;

                _containingnodes.Add(valuenode);
            }
        }

        public override string NodeName
        {
            get { return "li"; }
        }

        public Menu ListMenu
        {
            get
            {
                // Value may have added a text node first, so the menu is looked up by its type.
                foreach (object node in _containingnodes)
                    if (node is Menu)
                        return (Menu)node;
                return null;
            }
            set
            {
                _containingnodes.Add(value);
                // The call is built from value.Id at assignment time, so the menu's Id must
                // already be set; e.g. Id "m1" gives toggleDisplay('m1', event). A later Id change
                // is not picked up, and each assignment appends another Menu while the getter
                // keeps returning the first.
                _dotoggle = new JavaScript("toggleDisplay('" + value.Id + "', event)");
            }
        }

        public override System.Collections.Specialized.NameValueCollection Attributes
        {
            get { return _attributes; }
            set { _attributes = value; }
        }

        public override ArrayList ContainingNodes
        {
            get{throw new Exception("The method or operation is not implemented.");}
            set { throw new Exception("The method or operation is not implemented."); }
        }
    }

	/// <summary>
	/// The head section, written by its own Write overrides instead of the container base. It owns
	/// a title, an icon, an inline script block and lists of meta tags, style sheets and script
	/// files.
	/// </summary>
	public class Head : BaseNodeContainerNode
	{

		#region vars
        private Title _title;
        private ScriptBlock _script;
		private ShortCutIcon _icon;

		/// <summary>
		/// Created empty in the constructor and replaceable through the properties. Write reads
		/// Count on each list, so a list must not be set to null.
		/// </summary>
		Collection<StyleSheet> _stylesheets;
		Collection<ScriptFile> _scriptfiles;
		Collection<Meta> _metatags;
		#endregion

		#region global properties
        public Collection<ScriptFile> ScriptFiles
        {
            get { return _scriptfiles; }
            set { _scriptfiles = value; }
        }

        public ScriptBlock Script
        {
            get { return _script; }
            set { _script = value; }
        }

        public Title Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public Collection<StyleSheet> StyleSheets
        {
            get { return _stylesheets; }
            set { _stylesheets = value; }
        }

        public Collection<Meta> MetaTags
        {
            get { return _metatags; }
            set { _metatags = value; }
        }

		/// <summary>
		/// Reads and writes the Source of the internal ShortCutIcon, and the icon link is written
		/// only once this holds text.
		/// </summary>
		public string ShortCutIconUrl
		{
			get{ return _icon.Source;}
			set{_icon.Source = value;}
		}
		#endregion

		#region constructors
		/// <summary>
		/// Internal, so a Head can only be created inside this assembly. Every part starts
		/// non-null.
		/// </summary>
		internal Head()
        {
        	_icon = new ShortCutIcon();
            _title = new Title();
            _script = new ScriptBlock();
            _stylesheets = new Collection<StyleSheet>();
            _scriptfiles = new Collection<ScriptFile>();
            _metatags = new Collection<Meta>();
        }
		#endregion

		#region overridden overrides
		public override string Write()
		{
			System.Text.StringBuilder datastream = new System.Text.StringBuilder();

			datastream.Append(this.Title.Write());

            // One Meta object is reused. Each Write renders its attributes at that moment, so
            // changing Name and Content afterwards affects only the next tag.
            Meta metatag = new Meta();
            metatag.Name = "copyright";
            metatag.Content = "Copyright 2010 Dalrarix Jalriza ICT. All rights reserved.";


			datastream.Append(metatag.Write());
			
			metatag.Name = "generator";
            metatag.Content = "DataSpider HtmlEngine v1.0.";

            datastream.Append(metatag.Write());
            datastream.Append(_icon.Write());


			for(int tag=0;tag < MetaTags.Count; tag++)
			{
				datastream.Append(MetaTags[tag].Write());
			}

			for(int tag=0; tag < StyleSheets.Count; tag++)
			{
				datastream.Append(StyleSheets[tag].Write());
			}

			for(int tag=0; tag < ScriptFiles.Count; tag++)
			{
				datastream.Append(ScriptFiles[tag].Write());
			}

            datastream.Append(Script.Write());

			return "<head>"+ datastream.ToString() +"</head>";
		}

		/// <summary>
		/// Writes the same kind of sequence to the stream, opening with &lt;head&gt; first because
		/// nothing is buffered.
		/// </summary>
		public override void Write(StreamWriter StreamToWrite)
		{
			StreamToWrite.Write("<head>");

            this.Title.Write(StreamToWrite);

            Meta metatag = new Meta();
            metatag.Name = "copyright";
            metatag.Content = "Copyright 2011 Dalrarix Jalriza ICT. All rights reserved.";

            metatag.Write(StreamToWrite);

            metatag.Name = "generator";
            metatag.Content = "DataSpider HtmlEngine v1.1";

            metatag.Write(StreamToWrite);
            _icon.Write(StreamToWrite);

			for(int tag=0;tag < MetaTags.Count; tag++)
			{
				MetaTags[tag].Write(StreamToWrite);
			}

			for(int tag=0; tag < StyleSheets.Count; tag++)
			{
				StyleSheets[tag].Write(StreamToWrite);
			}

			for(int tag=0; tag < ScriptFiles.Count; tag++)
			{
				ScriptFiles[tag].Write(StreamToWrite);
			}

            Script.Write(StreamToWrite);

			StreamToWrite.Write("</head>");
		}

		public override string NodeName
		{
			get{return "head";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{ throw new Exception("The method or operation is not implemented."); }
			set { throw new Exception("The method or operation is not implemented."); }
		}

		public override ArrayList ContainingNodes
		{
			get { throw new Exception("The method or operation is not implemented."); }
			set { throw new Exception("The method or operation is not implemented."); }
		}
		#endregion
	}

	/// <summary>
	/// The title element. No attributes are added to it, so it writes &lt;title&gt;, the
	/// HTML-encoded text, then &lt;/title&gt;.
	/// </summary>
	public class Title : BaseTextContainerNode
	{
		public override string NodeName
		{
			get{ return "title"; }
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get { throw new Exception("The method or operation is not implemented."); }
			set { throw new Exception("The method or operation is not implemented."); }
		}

		public override string Value
		{
			get{return _value;}
			set{_value = value;}
		}
	}

	/// <summary>
	/// Link element for the page icon, created by Head.
	/// </summary>
	internal class ShortCutIcon : BaseEmptyNode
    {

        private string _source;

        #region constructors
        public ShortCutIcon()
        {		
			
			// rel is added in the constructor, so it always precedes href in the output.
			_attributes["rel"] = "SHORTCUT ICON";
        }
        #endregion

        #region properties
        public String Source
        {
            get { return _source; }
            set
            {
                _source = value;
                _attributes["href"] = _source;
            }
        }
        #endregion

        #region overidden overrides
        public override string NodeName
        {
            get { return "link"; }
        }

        public override System.Collections.Specialized.NameValueCollection Attributes
        {
            get{throw new Exception("The method or operation is not implemented.");}
            set{throw new Exception("The method or operation is not implemented.");}
        }

        #region public overrides
        /// <summary>
        /// An unset or empty Source yields "" instead of a link without href. Source "/f.ico" gives
        /// &lt;link rel="SHORTCUT ICON"  href="/f.ico" /&gt;.
        /// </summary>
        public override string Write()
        {
            return (!string.IsNullOrEmpty(Source) ? base.Write() : string.Empty);
        }

        public override void Write(StreamWriter StreamToWrite)
        {
            if (!string.IsNullOrEmpty(Source))
                base.Write(StreamToWrite);
        }
        #endregion
        #endregion
    }
	/// <summary>
	/// This is the base Html document class for Html styling
	/// </summary>
	public class StyleSheet : BaseEmptyNode
    {
		#region vars
		private String _source;
		#endregion

		#region properties
		/// <summary>
		/// URL to the location of the css file
		/// </summary>
		public String Source
		{
			get{ return _source; }
			set{
				_source = value;
				_attributes["href"]= _source;
			}
		}
		#endregion

		#region constructors
		/// <summary>
		/// rel and type are preset, so a sheet with only Source "a.css" set writes &lt;link
		/// rel="stylesheet"  type="text/css"  href="a.css" /&gt;.
		/// </summary>
		public StyleSheet()
		{
			_attributes["rel"]="stylesheet";
			_attributes["type"]="text/css";
		}
		#endregion

		#region overidden overrides
		public override string NodeName
		{
			get{return "link";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{throw new Exception("The method or operation is not implemented.");}
			set{throw new Exception("The method or operation is not implemented.");}
		}
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for Javascript
	/// </summary>
	public class ScriptFile : BaseTextContainerNode
    {
        #region var
       private String _source;
        #endregion

		#region constructors
        /// <summary>
        /// language defaults to javascript, and the other constructor stores whatever language
        /// string it is given.
        /// </summary>
        public ScriptFile()
        {
            _attributes["language"] = "javascript";
        }

        public ScriptFile(string Language)
        {
            _attributes["language"] = Language;    
        }
		#endregion

		#region properties
        /// <summary>
        /// Source must end in .js.
        /// </summary>
        public string Source
        {
            get { return _source; }
            set
            {
                // Sets src. With no text set, Source "a.js" writes <script language="javascript"
                // src="a.js" ></script>, since script content is written unencoded and empty.
                _source = value;
                _attributes["src"] = _source;
            }
        }

        public override string NodeName
        {
            get { return "script"; }
        }

        public override System.Collections.Specialized.NameValueCollection Attributes
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        public override string Value
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }
		#endregion
    }

	/// <summary>
	/// This is the base Html document class for Javascript
	/// </summary>
	public class ScriptBlock : BaseTextContainerNode{

		#region constructors
        public ScriptBlock()
        {
            // language is set first, so it leads the attributes of every inline script.
            _attributes["language"] = "javascript";
        }

        public ScriptBlock(string Language)
        {
            _attributes["language"] = Language;
        }
		#endregion

		#region properties
		/// <summary>
		/// javascript source
		/// </summary>
        public override String Value
        {
            get { return _value; }
            set
            {
                _value = value;
            }
        }

        /// <summary>
        /// Make sure the file ends in .js.
        /// </summary>
        /// <param name="PathToFile">abspath to the source js file</param>
        public void FromFile(string PathToFile)
        {
            // Replaces any previous text with the whole file, read with StreamReader's default
            // encoding detection. The using block closes the reader even when reading throws, and
            // a missing file raises its exception to the caller.
            using (StreamReader sr = new StreamReader(PathToFile))
            {
                this._value = sr.ReadToEnd();
            }
        }
		#endregion

		#region Overidden overrides
		public override string NodeName
		{
			get{return "script";}
		}

    	public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{throw new Exception("The method or operation is not implemented.");}
			set{throw new Exception("The method or operation is not implemented.");}
		}
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for the Html Meta tags
	/// </summary>
	public class Meta : BaseEmptyNode{

    	#region Vars
		private String _httpequiv;
		private String _content;
		#endregion

		#region var properties
		/// <summary>
		/// content of the Meta tag
		/// </summary>
		public string Content
		{
			get{ return _content; }
			set{
				_content = value;
				_attributes["content"] = _content;
			}
		}

		/// <summary>
		/// Http Equivectant, which type of meta tag should be used
		/// </summary>
		public string HttpEquiv
		{
			get{ return _httpequiv; }
			set{
				// http-equiv is written under that hyphenated key. Setting HttpEquiv "refresh" and
				// then Content "5" gives <meta http-equiv="refresh"  content="5" />.
				_httpequiv = value;
				_attributes["http-equiv"]= _httpequiv;
			}
		}

		public override string NodeName
		{
			get{ return "meta"; }
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get { throw new Exception("The method or operation is not implemented."); }
			set { throw new Exception("The method or operation is not implemented."); }
		}
		#endregion

		#region constructors
        public Meta() { }
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for unordered lists
	/// </summary>
	public class List : BaseNodeContainerNode{

		#region overidden overrides
		/// <summary>
		/// Plain ul container. Unlike Menu, it has no visibility or script helpers.
		/// </summary>
		public override string NodeName
		{
			get{return "ul";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}

		public override ArrayList ContainingNodes
		{
			get{return _containingnodes;}
			set{_containingnodes=value;}
		}
		#endregion
		#region constructors
		public List()
		{}
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for items in a list
	/// </summary>
	public class ListItem : BaseTextContainerNode{

		#region properties
		public override string NodeName
		{
			get{return "li";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}

		/// <summary>
		/// The list item text, HTML-encoded on output unless a Hyperlink is set.
		/// </summary>
		public override string Value
		{
			get{
				return _value;
			}
			set{_value = value;}
		}
		#endregion
		#region constructors
        public ListItem()
        { } 
		#endregion
	}

	/// <summary>
	/// This is the base Html document class for the Html IFrame
	/// </summary>
	public class InlineFrame : BaseNodeContainerNode{
		#region vars
		private String _url;
		private String _width;
		private String _height;  
		private Scroll _scroll;
		#endregion
		#region properties
		public enum Scroll{Yes, No, Auto}

		/// <summary>
		/// Indicate if the iframe should be rendered with scrollbars
		/// </summary>
		public InlineFrame.Scroll Scrolling
		{
			get{return _scroll;}
			set{
				_scroll = value;
				// Scroll values write their enum names exactly as cased: Yes, No or Auto.
				_attributes["scrolling"]=_scroll.ToString();
			}
		}

		/// <summary>
		/// The height of the iframe
		/// </summary>
		public string Height
		{
			get{ return _height; }
			set{
				_height=value;
				// Height and Width are free strings written as given, e.g. "100%" or "300".
				_attributes["height"]=_height;    
			}
		}
		/// <summary>
		/// The width of the iframe
		/// </summary>
		public string Width
		{
			get{ return _width; }
			set{
				_width=value;
				_attributes["width"]=_width;    
			}
		}
		/// <summary>
		/// The url to the location where the content of the iframe comes from
		/// </summary>
		public string Url
		{
			get{ return _url; }
			set{
				_url=value;
				_attributes["src"]=_url;    
			}
		}

		public override string NodeName
		{
			get{return "iframe";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}
		
		/// <summary>
		/// Children are written between the iframe tags in list order.
		/// </summary>
		public override ArrayList ContainingNodes
		{
			get { return _containingnodes; }
			set { _containingnodes = value; }
		}
		#endregion
		#region constructors
        public InlineFrame() { }
		#endregion
	}

	public class Body : BaseNodeContainerNode
	{
		#region vars
		private String _onload;
		#endregion
		#region Properties
		/// <summary>
		/// The javascript which should be executed when the body is loaded
		/// </summary>
		public string OnLoad
		{
			get{ return _onload; }
			set{
				_onload = value;
				// Written as the onload attribute of the body tag, e.g. OnLoad "init()" gives
				// onload="init()".
				_attributes["onload"] = _onload;
			}
		}

		public override string NodeName
		{
			get{return "body";}
		}

		public override System.Collections.Specialized.NameValueCollection Attributes
		{
			get{return _attributes;}
			set{_attributes=value;}
		}

		public override ArrayList ContainingNodes
		{
			get{return _containingnodes;}
			set{_containingnodes = value;}
		}
		#endregion
		#region constructors
		internal Body()
		{
			// Every Body starts with one Widget as its first child, so it is written before
			// anything added later. The constructor is internal, so only this assembly creates a
			// Body.
			ContainingNodes.Add(new Widget());
		}
		#endregion
	}

	public class NoScript : BaseNodeContainerNode{
        #region overridden overrides
        /// <summary>
        /// Children are written between the noscript tags, which browsers show when scripting is
        /// turned off.
        /// </summary>
        public override string NodeName
        {
            get {return "noscript";}
        }

        public override System.Collections.Specialized.NameValueCollection Attributes
        {
            get{throw new Exception("The method or operation is not implemented.");}
            set { throw new Exception("The method or operation is not implemented."); }
        }

        public override ArrayList ContainingNodes
        {
            get {return _containingnodes; }
            set { _containingnodes = value; }
        }
        #endregion
    }
}
