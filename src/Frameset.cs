using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Web;

namespace Html
{
	/// <summary>
	/// Shared by FrameSet and Frame so that a frame set can hold frames and nested frame sets in
	/// one collection.
	/// </summary>
	public interface IFrameSet
	{
	    #region Properties (2) 

		
		NameValueCollection Attributes { get; set; }

		
		string NodeName { get; }

		
		#endregion Properties 

	}//end IFrameSet()

	public class FrameSet:BaseNodeContainerNode,IFrameSet
	{
		#region Construction (1) 

		public FrameSet()
		{
			_frames = new System.Collections.ObjectModel.Collection<IFrameSet>();
		}

		#endregion Construction 

		#region Properties (6) 

		private string[] _cols;
		/// <summary>
		/// ColumnList property gets or sets the string array listing the number and size of columns 
		/// </summary>
		public  string[] ColumnList 
		{
			get 
			{
				return _cols;
			}
			set 
			{
				_cols = value;
				// Uses Add, so setting the value again adds a second entry for the key and
				// NameValueCollection joins the entries with a comma; set it only once.
				_attributes.Add("cols",String.Join(",",_cols));
			}
		}
		
		private string[] _rows;
		/// <summary>
		/// RowList property gets or sets the string array listing the number and size of rows.
		/// </summary>
		public  string[] RowList 
		{
			get 
			{
				return _rows;
			}
			set 
			{
				_rows = value;
				// Set this only once; a second set adds another entry under "rows".
				_attributes.Add("rows",String.Join(",",_rows));
			}
		}

		private bool _frameborder;
		/// <summary>
		/// FrameBorder property gets or sets whether to show borders between each of the frames.
		/// </summary>
		public  bool FrameBorder 
		{
			get 
			{
				return _frameborder;
			}
			set 
			{
				_frameborder = value;
				// Writes frameborder="1" or "0". This too must be set only once, because Add keeps
				// the earlier entries.
				_attributes.Add("frameborder", _frameborder ? "1" : "0");
			}
		}

		private int _borderwidth;
		/// <summary>
		/// BorderWidth property gets or sets the width of the window divider.
		/// </summary>
		public  int BorderWidth 
		{
			get 
			{
				return _borderwidth;
			}
			set 
			{
				_borderwidth = value;
				// As with the other Add calls, setting this again adds to the existing "border"
				// value instead of replacing it.
				_attributes.Add("border",_borderwidth.ToString());
			}
		}

		private string _bordercolor;
		/// <summary>
		/// BorderColor property gets or sets the color of the border.
		/// </summary>
		public  string BorderColor 
		{
			get 
			{
				return _bordercolor;
			}
			set 
			{
				_bordercolor = value;
				_attributes.Add("bordercolor",_bordercolor);
			}
		}

		private bool _resizable;
		/// <summary>
		/// Resizable property gets or sets whether frames are resizable or not.
		/// </summary>
		public  bool Resizable 
		{
			get 
			{
				return _resizable;
			}
			set 
			{
				_resizable = value;
				// Unlike the Add-based setters, this one can be toggled safely because the indexer
				// replaces the value.
				if(! _resizable)
					_attributes["noresize"] = "true";
				else
					_attributes.Remove("noresize");
			}
		}

		public override string NodeName 
		{
			get 
			{
				return "frameset";
			}
		}

		private System.Collections.ObjectModel.Collection<IFrameSet> _frames;
		/// <summary>
		/// Frames property gets or sets the frames objects contained in this frame set.
		/// The objects can be BaseEmptyNode objects of type Html.Frame or another FrameSet node.
		/// </summary>
		public  System.Collections.ObjectModel.Collection<IFrameSet> Frames 
		{
			get 
			{
				return _frames;
			}
			set 
			{
				_frames = value;
			}
		}
		

		#endregion Properties 

		#region Methods (2) 

		public override string Write()
		{
			// The children are set to Frames on each call, so every write holds each frame once.
			_containingnodes = new ArrayList(_frames);
			return base.Write ();
		}

		public override void Write(System.IO.StreamWriter StreamToWrite)
		{
			_containingnodes = new ArrayList(_frames);
			base.Write (StreamToWrite);
		}


		#endregion Methods
		#region Properties (2) 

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

	public class Frame:BaseEmptyNode,IFrameSet
	{
		private string _src;
		private Scroll _scroll;

		public  Scroll Scrolling 
		{
			get 
			{
				return _scroll;
			}
			set 
			{
				_scroll = value;
				// Writes the enum name as it stands, for example "Yes", "No" or "Auto".
				_attributes["scrolling"] = _scroll.ToString();
			}
		}

		public enum Scroll
		{
			Yes,No,Auto
		}

		public  string Url 
		{
			get 
			{
				return _src;
			}
			set 
			{
				_src = value;
				// Set Url only once; Add keeps earlier "src" entries.
				_attributes.Add("src",_src);
			}
		}

		public override string NodeName 
		{
			get 
			{
				return "frame";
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

        #region Construction (1) 

		public Frame()
		{}

        #endregion Construction 

	}
}
