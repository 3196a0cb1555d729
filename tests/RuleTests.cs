/*
 * Pins down the rules the job tests rely on: how attribute values and text are encoded, how
 * boolean flags add and remove attributes, and when the shortcut icon is left out. It also covers
 * which inputs make hyperlinks, script loading and SpecialChars fail or fall back, and how the
 * calendar lays out and names its month. Each fact builds a small node tree and compares its
 * written markup or the exception raised.
 */
using System;
using System.Globalization;
using System.IO;
using Html;
using Xunit;

namespace Html.Tests
{
	/// <summary>
	/// The rules and error paths that the jobs rest on.
	/// </summary>
	public class RuleTests
	{
		#region Attributes and text

		[Fact]
		public void AttributeValuesAreEncodedAndEmptyOnesLeftOut()
		{
			Paragraph paragraph = new Paragraph();
			// A quote, a less-than sign and an ampersand in an attribute value each become their
			// entity.
			paragraph.Id = "a\"b<c&";
			Assert.Equal("<p id=\"a&quot;b&lt;c&amp;\" ></p>", paragraph.Write());

			Menu menu = new Menu();
			menu.Visible = false;
			// Setting Visible back to true removes the style attribute entirely rather than
			// writing an empty one.
			menu.Visible = true;
			Assert.Equal("<ul></ul>", menu.Write());
		}

		[Fact]
		public void TextNodeWithEncodeFalseWritesMarkupAsItStands()
		{
			TextNode text = new TextNode();
			text.Value = "<b>&</b>";
			// With Encode false the value is written as it stands, so markup and bare ampersands
			// pass through.
			text.Encode = false;
			Assert.Equal("<b>&</b>", text.Write());
		}

		[Fact]
		public void FlagsSetBackRemoveTheirAttribute()
		{
			TableNodeCell nodecell = new TableNodeCell();
			nodecell.Wrap = false;
			// Setting a flag back to its default removes its attribute, for both cell kinds. An
			// element left with no attributes writes no space before its closing bracket.
			nodecell.Wrap = true;
			Assert.Equal("<td></td>", nodecell.Write());

			TableTextCell textcell = new TableTextCell();
			textcell.Wrap = false;
			Assert.Equal("<td nowrap=\"true\" ></td>", textcell.Write());
			textcell.Wrap = true;
			Assert.Equal("<td></td>", textcell.Write());

			PushButton button = new PushButton();
			button.Enabled = false;
			button.Enabled = true;
			SelectItem item = new SelectItem();
			item.Selected = true;
			item.Selected = false;
			TickBox tick = new TickBox();
			tick.Selected = true;
			tick.Selected = false;
			Assert.Equal("<input type=\"button\"/>", button.Write());
			Assert.Equal("<option></option>", item.Write());
			Assert.Equal("<input type=\"checkbox\"/>", tick.Write());
		}

		#endregion

		#region Document

		[Fact]
		public void ShortCutIconIsWrittenOnlyOnceAUrlIsSet()
		{
			Document page = new Document();
			// A new Document without ShortCutIconUrl writes no icon link to either output.
			Assert.DoesNotContain("SHORTCUT ICON", page.HtmlToString());
			Assert.DoesNotContain("SHORTCUT ICON", JobTests.ToStream(page));
		}

		#endregion

		#region Hyperlinks and scripts

		[Fact]
		public void HyperLinkSpanPastTheEndThrows()
		{
			HyperLink link = new HyperLink();
			link.OffSet = 2;
			// Offset 2 plus length 5 reaches position 7 in a six-character text, so Insert throws
			// instead of cutting the span short.
			link.Length = 5;
			Assert.Throws<ArgumentOutOfRangeException>(() => link.Insert("abcdef"));
		}

		[Fact]
		public void ScriptBlockFromMissingFileThrows()
		{
			ScriptBlock block = new ScriptBlock();
			// A random file name under the temp folder makes sure the file does not exist.
			Assert.Throws<FileNotFoundException>(() => block.FromFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".js")));
		}

		[Fact]
		public void SpecialCharsPassOtherTextAndRepeatAtLeastOnce()
		{
			Assert.Equal("ab", SpecialChars.SpecialChar("ab"));
			// A count of zero still returns one copy of the text.
			Assert.Equal("x", SpecialChars.Chars("x", 0));
		}

		#endregion

		#region Calendar

		[Fact]
		public void MonthStartingOnSundayLeavesSixBlankCells()
		{
			// August 2027 starts on a Sunday and has 31 days: six blanks, then days 1 to 31, then five blanks.
			string table = new Html.Calendar(new DateTime(2027, 8, 1)).CalendarTable.Write();
			// Blank cells hold a disabled button whose value is a non-breaking space.
			string blank = "<td><input type=\"button\" class=\"calendar\"  value=\"\u00a0\"  disabled=\"true\" /></td>";
			string firstweek = string.Concat(blank, blank, blank, blank, blank, blank) + "<td><input type=\"button\" class=\"calendar\"  value=\"[1]\"";
			Assert.Contains("<tr>" + firstweek, table);
			Assert.Contains("value=\"31\"", table);
			// Splitting on the blank cell gives one more part than there are blanks: six leading
			// plus five trailing make eleven.
			Assert.Equal(11, table.Split(new string[] { blank }, StringSplitOptions.None).Length - 1);
			// After the last week the table writes one empty row before it closes.
			Assert.EndsWith("</tr><tr></tr></table>", table);
		}

		[Fact]
		public void CalendarUsesTheCultureForNames()
		{
			// Month and weekday names come from the culture passed in, here Dutch lower-case
			// names.
			string table = new Html.Calendar(new DateTime(2027, 3, 1), new CultureInfo("nl-NL")).CalendarTable.Write();
			Assert.Contains("<option value=\"3\"  selected=\"True\" >maart</option>", table);
			Assert.Contains("<td class=\"calendar\" >ma</td><td class=\"calendar\" >di</td>", table);
			Assert.Contains("<td class=\"calendar\" >zo</td></tr>", table);
		}

		#endregion
	}
}
