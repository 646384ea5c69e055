/*
 * Shows a details-mode list of events with name, condition and dictionary columns. Each row's Tag
 * holds its SatoriEvent, so SelectedEvent hands the event back without a lookup. SetEvents
 * replaces every row inside BeginUpdate/EndUpdate and greys out disabled events.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Satolist
{
	/// <summary>
	/// イベントと、その条件の一覧
	/// </summary>
	public class EventListView : ListView
	{
		public EventListView()
		{
			View = View.Details;
			FullRowSelect = true;
			// With HideSelection off, the selected row stays highlighted while focus is in an
			// editor tab.
			HideSelection = false;
			MultiSelect = false;
			Columns.Add("名前", 160);
			Columns.Add("条件", 240);
			Columns.Add("辞書", 120);
		}

		public void SetEvents(IEnumerable<SatoriEvent> events)
		{
			BeginUpdate();
			Items.Clear();
			foreach (SatoriEvent ev in events)
			{
				ListViewItem item = Items.Add(SatoriKeyword.GetEventFullName(ev));
				item.SubItems.Add(ev.Condition ?? "");
				item.SubItems.Add(ev.Dictionary.fileNameN);
				item.Tag = ev;
				if (!ev.Enabled)
				{
					item.ForeColor = Color.Gray;  // 無効化されたイベント
				}
			}
			EndUpdate();
		}

		public SatoriEvent SelectedEvent
		{
			// MultiSelect is off, so at most one row is selected; with none selected this returns
			// null.
			get { return (SelectedItems.Count > 0) ? (SatoriEvent)SelectedItems[0].Tag : null; }
		}

		public void ClearList()
		{
			Items.Clear();
		}
	}
}
