/*
 * Builds a month calendar as a table of node objects, plus the client script that refreshes it.
 * The constructors record the selected date, the culture used for month and day names, and default
 * values for the update URL, click handler, script file and style sheet. generateCalendarTable
 * lays out a header row, a weekday row between two rule rows, and a six-week grid of day buttons.
 * The day buttons carry their dates in their names. UpdateCalendar emits script that reads those
 * names and the select ids, then swaps in markup fetched from UpdateUrl.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Web;
using System.Globalization;

namespace Html
{
	/// <summary>
	/// Summary description for Calendar.
	/// </summary>
	public class Calendar:BaseNodeContainerNode
	{

		private Table _caltbl;
		private DateTime _seldate;
		private CultureInfo _culture;
		private string _updateurl;
		private string _ondateselected;
		private ScriptFile _scriptfile;
		private StyleSheet _stylesheet;
		
		public StyleSheet CStyleSheet 
		{
			get 
			{
				return _stylesheet;
			}
			set 
			{
				_stylesheet = value;
			}
		}

		public string UpdateUrl 
		{
			get 
			{
				return _updateurl;
			}
			set 
			{
				_updateurl = value;
			}
		}

		public CultureInfo Culture 
		{
			get 
			{
				return _culture;
			}
			set 
			{
				_culture = value;
			}
		}

		public DateTime SelectedDate
		{
			get
			{
				return _seldate;
			}
		}
		
		/// <summary>
		/// Builds a new table on every read, so the result reflects Culture and OnDateSelected as
		/// they are at that moment.
		/// </summary>
		public Table CalendarTable
		{
			get
			{
				return generateCalendarTable();
			}
		}
		public string CalendarContainerId 
		{
			get 
			{
				return "calendar";
			}
		}

		public Calendar(DateTime SelectedDate)
		{
			_seldate = SelectedDate;
			// en-US is the default culture for month and weekday names when none is given.
			_culture = new CultureInfo("en-US");
			_updateurl = "Calendar.aspx";
			_ondateselected = "updateCalendar(this.name)";
			_scriptfile = new ScriptFile();
			_scriptfile.Source = "jscript/AjaxRequest.js";
			_stylesheet = new StyleSheet();
			_stylesheet.Source = "styles/calendar.css";

			_caltbl = generateCalendarTable();
		}

		public Calendar(DateTime SelectedDate,CultureInfo Culture)
		{
			_seldate = SelectedDate;
			_culture = Culture;
			_updateurl = "Calendar.aspx";
			_ondateselected = "updateCalendar(this.name)";
			_scriptfile = new ScriptFile();
			_scriptfile.Source = "jscript/AjaxRequest.js";
			_stylesheet = new StyleSheet();
			_stylesheet.Source = "styles/calendar.css";

			_caltbl = generateCalendarTable();
		}

		public string OnDateSelected
		{
			get
			{
				return _ondateselected;
			}
			set
			{
				_ondateselected = value;
			}
		}
		
		private Table generateCalendarTable()
		{
			// The grid starts from day 1 of the selected month. firstday maps Sunday to 7 and
			// leaves Monday through Saturday as 1 to 6, which makes Monday the first column.
			DateTime date = new DateTime(_seldate.Year,_seldate.Month,1);
			int daycount = 0;
			int firstday = date.DayOfWeek == DayOfWeek.Sunday ? 7 : (int)date.DayOfWeek;

			Table table = new Table();
			TableRow row = new TableRow();
			TableNodeCell cell = new TableNodeCell();
			
			SelectBox select = new SelectBox();
			select.StyleClass = "calendar";
			select.Name = "months";
			// The id must stay "months", because setDate in UpdateCalendar reads
			// document.getElementById('months').
			select.Id = select.Name;
			select.OnChange = new JavaScript("updateCalendar(setDate())").Value;
			SelectItem item = new SelectItem();

			DateTimeFormatInfo info = DateTimeFormatInfo.GetInstance(_culture);
			for(int month=0;month<12;month++)
			{
				item = new SelectItem();
				// MonthNames is zero-based and the option value is one-based, so index 0 gives
				// value "1" for the first month.
				item.Value = info.MonthNames[month];
				item.ItemValue = (month+1).ToString();
				if(date.Month == month+1)
					item.Selected = true;
				select.ContainingNodes.Add(item);
					
			}

			cell.ContainingNodes.Add(select);
			// The header widths 2 + 2 + 2 + 1 add up to the seven columns of the day grid.
			cell.Cols = 2;
			row.ContainingNodes.Add(cell);
			
			cell = new TableNodeCell();
			select = new SelectBox();
			select.StyleClass = "calendar";
			select.Name = "years";
			select.Id = select.Name;
			select.OnChange = new JavaScript("updateCalendar(setDate())").Value;
			// Offsets -5 to 5 give 11 years in descending order. For 2020 the options run from
			// 2025 down to 2015, and offset 0 is the selected one.
			for(int year = -5;year<=5;year++)
			{
				item = new SelectItem();
				item.Value = (date.Year-year).ToString();
				item.ItemValue = item.Value;
				if(Convert.ToInt32(item.Value) == date.Year)
					item.Selected = true;
				select.ContainingNodes.Add(item);
			}

			cell.ContainingNodes.Add(select);
			cell.Cols = 2;
			row.ContainingNodes.Add(cell);
			
			TableTextCell textcell = new TableTextCell();
			textcell.StyleClass = "calendar";
			// ToShortDateString formats with the current thread culture, not with _culture.
			textcell.Value = SelectedDate.ToShortDateString();
			textcell.Cols = 2;
			row.ContainingNodes.Add(textcell);

			cell = new TableNodeCell();
			PushButton btn = new PushButton();
			btn.StyleClass = "calendar";
			btn.Value = "Today";
			// The button's name holds today's date, so the default handler
			// updateCalendar(this.name) sends that date as the new date.
			btn.Name = DateTime.Now.ToShortDateString();
			btn.OnClick = new JavaScript(_ondateselected).Value;
			cell.ContainingNodes.Add(btn);

			row.ContainingNodes.Add(cell);
			table.ContainingNodes.Add(row);

			
			row = new TableRow();
			cell = new TableNodeCell();
			cell.Cols = 7;
			HLine line = new HLine();
			line.StyleClass = "calendar";
			cell.ContainingNodes.Add(line);
			row.ContainingNodes.Add(cell);
			table.ContainingNodes.Add(row);

			row = new TableRow();
			for(int weekday = 1;weekday <= 7;weekday ++)
			{
				textcell = new TableTextCell ();
				textcell.StyleClass = "calendar";
				// The loop from 1 to 7 reads indexes 1 to 6 and then 0, because
				// AbbreviatedDayNames starts at Sunday. This gives a Monday-first header that
				// matches firstday.
				textcell.Value = info.AbbreviatedDayNames[weekday == 7 ? 0 : weekday];
				row.ContainingNodes.Add(textcell);
			}

			table.ContainingNodes.Add(row);

			row = new TableRow();
			cell = new TableNodeCell();
			cell.Cols = 7;
			line = new HLine();
			line.StyleClass = "calendar";
			cell.ContainingNodes.Add(line);
			row.ContainingNodes.Add(cell);
			table.ContainingNodes.Add(row);

			row = new TableRow();
			// 42 cells cover six weeks, enough for any month. Example: a 30-day month that starts
			// on Wednesday has firstday 3, so daynum 3 to 32 get days 1 to 30 and the other cells
			// are disabled non-breaking spaces.
			for(int daynum = 1;daynum <=42; daynum++)
			{
				btn = new PushButton();
				btn.StyleClass = "calendar";
				if(daynum >= firstday && daynum < (DateTime.DaysInMonth(date.Year,date.Month) + firstday))
				{
					btn.Value = (++daycount).ToString();
					btn.Name = new DateTime(date.Year,date.Month,daycount).ToShortDateString();
					btn.OnClick = new JavaScript(_ondateselected).Value;
				}
				else
				{
						btn.Value = "\u00a0";
						btn.Enabled = false;
				}

				// Only numbered buttons can match, so the selected day is shown in brackets: day 5
				// becomes "[5]".
				if(btn.Value == SelectedDate.Day.ToString())
					btn.Value = "[" + btn.Value + "]";
				cell = new TableNodeCell();

				cell.ContainingNodes.Add(btn);
				row.ContainingNodes.Add(cell);
				// Every seventh cell closes the current row and starts a new one.
				if(daynum%7 == 0)
				{
					table.ContainingNodes.Add(row);
					row = new TableRow();
				}

			}
			table.ContainingNodes.Add(row);
			
			return table;
		}

		public ScriptBlock UpdateCalendar
		{
			get
			{
				// The response from the update URL replaces the contents of the element with id
				// CalendarContainerId.
				string updatestring = "function updateCalendar(NewDate){AjaxRequest.get({'url':'" + _updateurl +
					"?date=' + NewDate, 'onSuccess':function(req){\r\n\t\t\t\t\t\t\t\t\t\t" +
					"document.getElementById('" + CalendarContainerId + "').innerHTML = req.responseText;}\r\n\t\t\t\t\t\t\t\t\t\t\t});\r\n\t\t\t\t\t\t\t\t\t}";
				
				// setDate builds a JavaScript Date from the years and months selects, subtracting
				// 1 because JavaScript months are zero-based. It returns month/day/year, so years
				// 2021 and months 3 give "3/1/2021".
				string setdatestring = "\t\r\n\t\t\t\t\t\t\t\t\tvar seldate = '" +SelectedDate.ToShortDateString() + "';\r\n\t\t\t\t\t\t\t\t\t" +
					"function setDate(){\r\n\t\t\t\t\t\t\t\t\t\tvar dt = new Date(document.getElementById('years').value," +
					"(document.getElementById('months').value-1),1)\r\n\t\t\t\t\t\t\t\t\t\tvar dt_date = dt.getDate();\r\n\t\t\t\t\t\t\t\t\t" +
					"\tvar dt_month = dt.getMonth() + 1;\r\n\t\t\t\t\t\t\t\t\t\tvar dt_year = dt.getFullYear();\r\n\t\t\t" +
					"\t\t\t\t\t\t\tseldate = dt_month + '/' + dt_date + '/' + dt_year;\r\n\t\t\t\t\t\t\t\t\t\treturn seldate;\r\n\t" +
					"\t\t\t\t\t\t\t  }";

				ScriptBlock script = new ScriptBlock();
				script.Value = updatestring;
				script.Value += setdatestring;
				return script;
			}
		}
		public ScriptFile AjaxScriptFile
		{
			get
			{
				return _scriptfile;
			}
			set
			{
				_scriptfile = value;
			}
		}

        #region Properties (5) 

		public override string NodeName 
		{
			get 
			{
				return "calendar";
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
	}
}
