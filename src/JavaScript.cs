/*
 * Turns a command and optional argument strings into a javascript: URL string, used here for event
 * attributes.
 */
using System;
using System.Web;

namespace Html
{
	public class JavaScript 
	{
		private string _cmd;
		private string[] _params;


		public JavaScript(string Command)
		{
			_cmd = Command;
		}

		public JavaScript(string Command,string[] Params)
		{
			_cmd = Command;
			_params = Params;
		}
		#region Properties (2) 

		public  string Value 
		{

			get
			{
				if(_params!=null && _params.Length>0)
				{
					// Arguments are inserted verbatim: "f" with {"1","'x'"} gives
					// "javascript:f(1,'x');", while null or empty Params gives "javascript:f;".
					string script = "javascript:" + _cmd + "(";
					for(int i=0;i<_params.Length;i++)
						script += _params[i] + ",";
					script = script.TrimEnd(new char[]{','});
					script += ");";
					return script;
				}
				else
					return "javascript:" + _cmd + ";";
			}
		}

		public string CommandText
		{
			get
			{
				return _cmd;
			}
			set
			{
				_cmd = value;
			}
		}
		#endregion Properties 

	}//end JavaScript()
}
