/*
 * Exercises the HTML node library end to end through xUnit facts. Each test joins nodes the way a
 * page author would, writes them with Write, HtmlToString or HtmlToStream, and compares the markup
 * exactly or by pattern. BuildPage and AssertPage are shared by the two document tests, so string
 * and stream output are held to one expectation. ToStream is internal so RuleTests can reuse it.
 * Expected strings keep the library's own spacing, such as two spaces between attributes, so a
 * change to attribute layout breaks many assertions at once.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Html;
using Xunit;

namespace Html.Tests
{
	/// <summary>
	/// One test for each job of the library, written as a page author joins the nodes.
	/// </summary>
	public class JobTests
	{
		#region Helpers

		/// <summary>
		/// Writes the page into a memory buffer and decodes it as UTF-8, which is the encoding a
		/// StreamWriter uses when none is given.
		/// </summary>
		internal static string ToStream(Document Page)
		{
			MemoryStream memory = new MemoryStream();
			StreamWriter writer = new StreamWriter(memory);
			Page.HtmlToStream(writer);
			// The writer buffers its output; without Flush part or all of the page may still sit
			// in that buffer, and the decoded string would come back short or empty.
			writer.Flush();
			return Encoding.UTF8.GetString(memory.ToArray());
		}

		/// <summary>
		/// Fills every head part a Document exposes plus one body paragraph. The title holds an
		/// ampersand so the output proves that titles are entity-encoded.
		/// </summary>
		private static Document BuildPage()
		{
			Document page = new Document();
			page.Head.Title.Value = "Start & go";
			Meta meta = new Meta();
			meta.Name = "description";
			meta.Content = "A page";
			page.Head.MetaTags.Add(meta);
			StyleSheet sheet = new StyleSheet();
			sheet.Source = "site.css";
			page.Head.StyleSheets.Add(sheet);
			ScriptFile file = new ScriptFile();
			file.Source = "site.js";
			page.Head.ScriptFiles.Add(file);
			page.Head.Script.Value = "var a=1;";
			page.Head.ShortCutIconUrl = "favicon.ico";
			page.Body.OnLoad = "init()";
			Paragraph paragraph = new Paragraph();
			TextNode text = new TextNode();
			text.Value = "Hello";
			paragraph.ContainingNodes.Add(text);
			page.Body.ContainingNodes.Add(paragraph);
			return page;
		}

		/// <summary>
		/// Checks order as well as presence: the output must open with the doctype and the encoded
		/// title and close with the body paragraph, so anything the Document adds on its own has to
		/// land between them.
		/// </summary>
		private static void AssertPage(string Html)
		{
			Assert.StartsWith("<!doctype html><html><head><title>Start &amp; go</title>", Html);
			Assert.Matches("<meta name=\"copyright\"  content=\"[^\"]+\" /><meta name=\"generator\"  content=\"[^\"]+\" />", Html);
			Assert.Contains("<link rel=\"SHORTCUT ICON\"  href=\"favicon.ico\" />", Html);
			Assert.Contains("<meta name=\"description\"  content=\"A page\" />", Html);
			Assert.Contains("<link rel=\"stylesheet\"  type=\"text/css\"  href=\"site.css\" />", Html);
			Assert.Contains("<script language=\"javascript\"  src=\"site.js\" ></script>", Html);
			// The inline head script must come straight before the head closes, and the onload
			// handler is written as an attribute on the body tag.
			Assert.Contains("<script language=\"javascript\" >var a=1;</script></head><body onload=\"init()\" >", Html);
			// The footer: a styled div whose text after "by: " is wrapped in a link that opens a new window.
			Assert.Matches("<body onload=\"init\\(\\)\" ><div style=\"[^\"]+\" >[^<]+by: <a href=\"http[^\"]+\"  target=\"_new\" >[^<]+</a></div>", Html);
			Assert.EndsWith("<p>Hello</p></body></html>", Html);
		}

		#endregion

		#region Jobs

		[Fact]
		public void DocumentWritesToString()
		{
			// Both document tests run the same AssertPage, so the string and stream writers must
			// produce identical markup.
			AssertPage(BuildPage().HtmlToString());
		}

		[Fact]
		public void DocumentWritesToStream()
		{
			AssertPage(ToStream(BuildPage()));
		}

		[Fact]
		public void FramesetPageIsTheSameEachTimeItIsWritten()
		{
			// The outer frameset splits columns and holds a nested frameset that splits rows;
			// frames are written in the order they are added.
			Document page = new Document();
			FrameSet outer = new FrameSet();
			outer.ColumnList = new string[] { "25%", "*" };
			outer.FrameBorder = true;
			outer.BorderWidth = 2;
			outer.BorderColor = "red";
			outer.Resizable = false;
			Frame menu = new Frame();
			menu.Url = "menu.html";
			outer.Frames.Add(menu);
			FrameSet inner = new FrameSet();
			inner.RowList = new string[] { "50", "*" };
			Frame top = new Frame();
			top.Url = "top.html";
			Frame main = new Frame();
			main.Url = "main.html";
			main.Scrolling = Frame.Scroll.Auto;
			inner.Frames.Add(top);
			inner.Frames.Add(main);
			outer.Frames.Add(inner);
			page.FrameSet = outer;

			string first = page.HtmlToString();
			// Column and row lists are joined with commas, FrameBorder true becomes "1", Resizable
			// false becomes noresize, and the scroll enum is written by its name.
			string frames = "</head><frameset cols=\"25%,*\"  frameborder=\"1\"  border=\"2\"  bordercolor=\"red\"  noresize=\"true\" >"
				+ "<frame src=\"menu.html\" /><frameset rows=\"50,*\" ><frame src=\"top.html\" />"
				+ "<frame src=\"main.html\"  scrolling=\"Auto\" /></frameset></frameset></html>";
			Assert.EndsWith(frames, first);
			// A page with a frameset writes no body at all, so neither body content nor the footer
			// appears.
			Assert.DoesNotContain("<body", first);
			// Writing twice must give the same text, so writing may not change the nodes, for
			// example by adding attributes or nodes a second time.
			Assert.Equal(first, page.HtmlToString());
			Assert.EndsWith(frames, ToStream(page));
		}

		[Fact]
		public void FormWritesItsInputs()
		{
			// Covers each input kind inside one form. The group itself writes no markup, and its
			// name is copied onto the radio and checkbox built with it.
			RequestForm form = new RequestForm();
			form.Action = "save";
			form.Method = RequestForm.Methods.POST;
			form.Target = "_self";
			PushButton button = new PushButton();
			button.Value = "Go";
			button.OnClick = "go()";
			button.Enabled = false;
			TextInput input = new TextInput();
			input.Name = "who";
			input.Value = "me";
			HiddenInput hidden = new HiddenInput();
			hidden.Value = "7";
			SelectGroup group = new SelectGroup("color");
			OptionButton option = new OptionButton(group);
			option.Value = "red";
			option.Selected = true;
			TickBox tick = new TickBox(group);
			tick.Value = "blue";
			SelectBox select = new SelectBox();
			SelectItem item = new SelectItem();
			item.Value = "One & two";
			item.ItemValue = "1";
			// For a select item, Value is the shown text, which gets encoded, while ItemValue
			// becomes the value attribute.
			item.Selected = true;
			select.ContainingNodes.Add(item);
			MultiSelectBox multi = new MultiSelectBox();
			multi.ListLength = 3;
			form.ContainingNodes.AddRange(new object[] { button, input, hidden, group, option, tick, select, multi });

			// Enabled false gives disabled="true" in lower case, while Selected gives
			// checked="True" and selected="True" with a capital, so the two kinds of flag are
			// written differently.
			Assert.Equal("<form action=\"save\"  method=\"POST\"  target=\"_self\" >"
				+ "<input type=\"button\" value=\"Go\"  onclick=\"go()\"  disabled=\"true\" />"
				+ "<input type=\"text\" name=\"who\"  value=\"me\" /><input type=\"hidden\" value=\"7\" />"
				+ "<input type=\"radio\" name=\"color\"  value=\"red\"  checked=\"True\" />"
				+ "<input type=\"checkbox\" name=\"color\"  value=\"blue\" />"
				+ "<select><option value=\"1\"  selected=\"True\" >One &amp; two</option></select>"
				+ "<select multiple=\"true\"  size=\"3\" ></select></form>", form.Write());
		}

		[Fact]
		public void TableWritesRowsAndCells()
		{
			// Wrap false gives nowrap, Rows gives rowspan and Cols gives colspan; the text cell
			// encodes its value while the node cell writes its child nodes.
			TableNodeCell nodecell = new TableNodeCell();
			nodecell.Wrap = false;
			nodecell.Rows = 2;
			nodecell.Cols = 3;
			nodecell.ContainingNodes.Add(new HLine());
			TableTextCell textcell = new TableTextCell();
			textcell.Value = "x < y";
			TableRow row = new TableRow();
			row.ContainingNodes.Add(nodecell);
			row.ContainingNodes.Add(textcell);
			Table table = new Table();
			table.ContainingNodes.Add(row);

			Assert.Equal("<table><tr><td nowrap=\"true\"  rowspan=\"2\"  colspan=\"3\" ><hr/></td><td>x &lt; y</td></tr></table>", table.Write());
		}

		[Fact]
		public void TextAndLayoutNodesWrite()
		{
			Divider divider = new Divider();
			divider.Id = "main";
			divider.StyleClass = "wide";
			// The Attributes indexer adds any attribute by name, and it is written after id and
			// class.
			divider.Attributes["title"] = "Main";
			TextNode text = new TextNode();
			text.Value = "a < b";
			ListItem listitem = new ListItem();
			listitem.Value = "first & last";
			List list = new List();
			list.ContainingNodes.Add(listitem);
			Image image = new Image();
			image.Url = "a.png";
			image.Height = 40;
			image.Width = 30;
			InlineFrame iframe = new InlineFrame();
			iframe.Url = "in.html";
			iframe.Name = "in";
			NoScript noscript = new NoScript();
			noscript.ContainingNodes.Add(new Paragraph());
			divider.ContainingNodes.AddRange(new object[] { text, new HLine(), list, image, iframe, noscript });

			// NewLine is read straight from the type, with no node instance.
			Assert.Equal("<br/>", NewLine.Value);
			Assert.Equal("<div id=\"main\"  class=\"wide\"  title=\"Main\" >a &lt; b<hr/><ul><li>first &amp; last</li></ul>"
				+ "<img src=\"a.png\"  height=\"40\"  width=\"30\" /><iframe src=\"in.html\"  name=\"in\" ></iframe>"
				+ "<noscript><p></p></noscript></div>", divider.Write());
		}

		[Fact]
		public void HyperLinkWrapsTextOrPartOfIt()
		{
			HyperLink link = new HyperLink();
			link.Url = "a.html";
			Assert.Equal("<a href=\"a.html\" >whole</a>", link.Insert("whole"));
			link.OffSet = 1;
			link.Length = 3;
			// OffSet and Length pick the span to link. Offset 1 and length 3 on "abcdef" take
			// characters 1 to 3, "bcd", leaving "a" before the link and "ef" after it.
			Assert.Equal("a<a href=\"a.html\" >bcd</a>ef", link.Insert("abcdef"));

			ListItem item = new ListItem();
			// The span is counted on the raw text: offset 1 skips the "&" at position 0, which is
			// then encoded to "&amp;" on its own, so encoding does not shift the link.
			item.Value = "&bcdefg";
			item.Hyperlink = link;
			Assert.Equal("<li>&amp;<a href=\"a.html\" >bcd</a>efg</li>", item.Write());
		}

		[Fact]
		public void MenuWritesItemsAndSubMenu()
		{
			Menu menu = new Menu();
			// Visible false is written as an inline display:none style on the list.
			menu.Visible = false;
			// Passing a URL makes the item write its text inside a link; without one, as for the
			// plain item, the text stands alone.
			MenuItem home = new MenuItem("home.html");
			home.Value = "Home & away";
			MenuItem plain = new MenuItem();
			plain.Value = "Plain";
			plain.OnClick = "f()";
			Menu inner = new Menu();
			inner.Id = "sub";
			inner.ContainingNodes.Add(home);
			SubMenu submenu = new SubMenu();
			submenu.Value = "More";
			submenu.ListMenu = inner;
			// DoToggle yields a script call that toggles the sub-menu by its Id, so the inner menu
			// needs an Id for the call to reach it. Quotes in the call are encoded as &#39; inside
			// the attribute.
			submenu.OnClick = submenu.DoToggle.Value;
			menu.ContainingNodes.Add(plain);
			menu.ContainingNodes.Add(submenu);

			Assert.Same(inner, submenu.ListMenu);
			Assert.Equal("<ul style=\"display:none;\" ><li onclick=\"f()\" >Plain</li>"
				+ "<li onclick=\"javascript:toggleDisplay(&#39;sub&#39;, event);\" >More"
				+ "<ul id=\"sub\" ><li><a href=\"home.html\" >Home &amp; away</a></li></ul></li></ul>", menu.Write());
			// The toggleDisplay function itself is carried by ToggleMenu and must be written
			// separately for the onclick calls to work.
			Assert.Contains("function toggleDisplay(id, event)", menu.ToggleMenu.Write());
		}

		[Fact]
		public void CalendarWritesTheMonthAndItsScripts()
		{
			Html.Calendar calendar = new Html.Calendar(new DateTime(2027, 2, 10));
			calendar.OnDateSelected = "pick(this.name)";
			string table = calendar.CalendarTable.Write();

			// The month and year lists mark the shown month and year as selected, and the year
			// list reaches at least five years past the shown year.
			Assert.Contains("<option value=\"2\"  selected=\"True\" >February</option>", table);
			Assert.Contains("<option value=\"2032\" >2032</option>", table);
			Assert.Contains("<option value=\"2027\"  selected=\"True\" >2027</option>", table);
			// Weekday headings start on Monday and end on Sunday.
			Assert.Contains("<td class=\"calendar\" >Mon</td><td class=\"calendar\" >Tue</td>", table);
			Assert.Contains("<td class=\"calendar\" >Sun</td></tr>", table);
			// Today and 42 day buttons; February 2027 starts on a Monday, so day 1 fills the first cell.
			Assert.Equal(43, Regex.Matches(table, "type=\"button\"").Count);
			Assert.Contains("<hr class=\"calendar\" /></td></tr><tr><td><input type=\"button\" class=\"calendar\"  value=\"1\"", table);
			// Square brackets around its number mark the shown day, and no day past the month's
			// end is written.
			Assert.Contains("value=\"[10]\"", table);
			Assert.Contains("value=\"28\"", table);
			Assert.DoesNotContain("value=\"29\"", table);
			// OnDateSelected is wrapped with a javascript: prefix and a closing semicolon on each
			// day button.
			Assert.Contains("onclick=\"javascript:pick(this.name);\"", table);

			string script = calendar.UpdateCalendar.Write();
			// UpdateCalendar asks the server for the new date and writes the reply into the
			// element whose id CalendarContainerId gives, so the table is redrawn without a full
			// page load.
			Assert.Contains("AjaxRequest.get({'url':'Calendar.aspx?date=' + NewDate", script);
			Assert.Contains("document.getElementById('" + calendar.CalendarContainerId + "').innerHTML = req.responseText;", script);
			Assert.Contains("src=\"jscript/AjaxRequest.js\"", calendar.AjaxScriptFile.Write());
			Assert.Contains("href=\"styles/calendar.css\"", calendar.CStyleSheet.Write());
		}

		[Fact]
		public void CustomNodesTakeTheirName()
		{
			// Each custom node writes the tag set in CustomNodeName: the empty kind closes itself,
			// the text kind wraps its value and the container kind wraps its child nodes.
			CustomEmptyNode empty = new CustomEmptyNode();
			empty.CustomNodeName = "wbr";
			CustomTextContainerNode text = new CustomTextContainerNode();
			text.CustomNodeName = "em";
			text.Value = "hi";
			CustomNodeContainerNode container = new CustomNodeContainerNode();
			container.CustomNodeName = "section";
			container.ContainingNodes.Add(empty);
			container.ContainingNodes.Add(text);

			Assert.Equal("<section><wbr/><em>hi</em></section>", container.Write());
		}

		[Fact]
		public void ScriptHelpersWrite()
		{
			// Without arguments no parentheses are written; with them, the arguments are joined by
			// commas without spaces.
			Assert.Equal("javascript:go;", new JavaScript("go").Value);
			JavaScript call = new JavaScript("f", new string[] { "1", "'a'" });
			Assert.Equal("javascript:f(1,'a');", call.Value);
			// Changing CommandText after construction changes Value, so the call text is built
			// when it is read.
			call.CommandText = "g";
			Assert.Equal("javascript:g(1,'a');", call.Value);

			ScriptBlock block = new ScriptBlock();
			block.Value = "var x;";
			Assert.Equal("<script language=\"javascript\" >var x;</script>", block.Write());
			string path = Path.GetTempFileName();
			File.WriteAllText(path, "alert(1);");
			block.FromFile(path);
			// The file is deleted before the block is written, so FromFile must read the contents
			// at once and keep them.
			File.Delete(path);
			Assert.Equal("<script language=\"javascript\" >alert(1);</script>", block.Write());

			ScriptFile file = new ScriptFile();
			file.Source = "a.js";
			Assert.Equal("<script language=\"javascript\"  src=\"a.js\" ></script>", file.Write());
		}

		[Fact]
		public void SpecialCharsGiveEntities()
		{
			// Ampersand is the same entity text that SpecialChar returns for "&", and a plain
			// space becomes a non-breaking space entity.
			Assert.Equal(SpecialChars.Ampersand, SpecialChars.SpecialChar("&"));
			Assert.Equal("&nbsp;", SpecialChars.SpecialChar(" "));
			Assert.Equal("&gt;", SpecialChars.SpecialChar(">"));
			Assert.Equal("&lt;", SpecialChars.SpecialChar("<"));
			// Chars repeats the given text the given number of times.
			Assert.Equal("&nbsp;&nbsp;&nbsp;", SpecialChars.Chars(SpecialChars.Space, 3));
		}

		#endregion
	}
}
