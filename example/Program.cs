/*
 * Serves a demo page on the loopback address, one request at a time. Main sets the culture, starts
 * the listener and hands each request to Answer, which routes by path. The calendar update path
 * parses its date query and returns only the rebuilt calendar table. Two paths return a script and
 * a stylesheet read from disk, and every other path gets the full page from SendPage. Any
 * exception turns the answer into status 500, and each response is closed after handling.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using Html;

namespace Example
{
	/// <summary>
	/// The back end a page author writes around the library: on 127.0.0.1 only, it serves a page with
	/// the calendar date picker and a menu, the calendar's update answers, and its script and stylesheet.
	/// Run it from the repository root, so that the script and stylesheet files are found.
	/// </summary>
	public class Program
	{
		#region Methods (4)

		public static void Main(string[] Args)
		{
			string port = Args.Length > 0 ? Args[0] : "8080";
			// The calendar's buttons carry their dates in this culture, and its script sends month/day/year.
			CultureInfo.CurrentCulture = new CultureInfo("en-US");
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			Console.WriteLine("Listening on http://127.0.0.1:" + port + "/ until stopped (Ctrl+C).");
			while(true)
			{
				// GetContext blocks until a request arrives, so a slow answer holds up all later
				// ones.
				HttpListenerContext context = listener.GetContext();
				try
				{
					Answer(context.Request, context.Response);
				}
				catch(Exception error)
				{
					context.Response.StatusCode = 500;
					Console.WriteLine(error.Message);
				}
				// Closing sends the response, including one that ended in a 500.
				context.Response.Close();
			}
		}

		private static void Answer(HttpListenerRequest Request, HttpListenerResponse Response)
		{
			switch(Request.Url.AbsolutePath)
			{
				case "/Calendar.aspx":
					// A missing or unparsable date makes Parse throw, which Main answers with
					// status 500.
					Html.Calendar calendar = new Html.Calendar(DateTime.Parse(Request.QueryString["date"], CultureInfo.CurrentCulture));
					SendText(Response, "text/html", calendar.CalendarTable.Write());
					break;
				case "/jscript/AjaxRequest.js":
					// The path is relative to the working directory, and a missing file throws and
					// yields status 500.
					SendText(Response, "text/javascript", File.ReadAllText("stubs/AjaxRequest.js"));
					break;
				case "/styles/calendar.css":
					SendText(Response, "text/css", File.ReadAllText("src/styles/calendar.css"));
					break;
				default:
					SendPage(Response);
					break;
			}
		}

		private static void SendText(HttpListenerResponse Response, string ContentType, string Text)
		{
			byte[] data = Encoding.UTF8.GetBytes(Text);
			// The content type is set before the first write, because writing to the output stream
			// sends the headers.
			Response.ContentType = ContentType + "; charset=utf-8";
			Response.OutputStream.Write(data, 0, data.Length);
		}

		private static void SendPage(HttpListenerResponse Response)
		{
			Html.Calendar calendar = new Html.Calendar(DateTime.Today);
			Document page = new Document();
			page.Head.Title.Value = "Html example";
			page.Head.ScriptFiles.Add(calendar.AjaxScriptFile);
			page.Head.StyleSheets.Add(calendar.CStyleSheet);
			page.Head.Script = calendar.UpdateCalendar;

			Divider container = new Divider();
			container.Id = calendar.CalendarContainerId;
			container.ContainingNodes.Add(calendar.CalendarTable);
			page.Body.ContainingNodes.Add(container);

			Menu links = new Menu();
			links.Id = "links";
			links.Visible = false;
			MenuItem home = new MenuItem("/");
			home.Value = "This page";
			links.ContainingNodes.Add(home);
			// Under the en-US culture, the calendar path reads this query's date month first.
			MenuItem february = new MenuItem("Calendar.aspx?date=2/1/2027");
			february.Value = "February 2027";
			links.ContainingNodes.Add(february);
			SubMenu submenu = new SubMenu();
			submenu.Value = "Links";
			submenu.ListMenu = links;
			submenu.OnClick = submenu.DoToggle.Value;
			Menu menu = new Menu();
			menu.ContainingNodes.Add(submenu);
			page.Body.ContainingNodes.Add(menu);
			page.Body.ContainingNodes.Add(menu.ToggleMenu);

			Response.ContentType = "text/html; charset=utf-8";
			StreamWriter writer = new StreamWriter(Response.OutputStream);
			page.HtmlToStream(writer);
			// Flush pushes the buffered text into the output stream before Main closes the
			// response.
			writer.Flush();
		}

		#endregion Methods
	}
}
