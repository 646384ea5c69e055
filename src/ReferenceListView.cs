/*
 * Shows a two-column list of the names an event refers to and the type of each reference. SetEvent
 * refills it from ev.References inside BeginUpdate/EndUpdate; RootWindow calls it when an event is
 * selected.
 */
using System.Windows.Forms;

namespace Satolist
{
	/// <summary>
	/// イベントが参照している名前の一覧
	/// </summary>
	public class ReferenceListView : ListView
	{
		public ReferenceListView()
		{
			View = View.Details;
			FullRowSelect = true;
			MultiSelect = false;
			Columns.Add("参照", 160);
			Columns.Add("種類", 90);
		}

		public void SetEvent(SatoriEvent ev)
		{
			BeginUpdate();
			Items.Clear();
			foreach (SatoriReference r in ev.References)
			{
				// This first-column text is what RootWindow looks up on double-click to open the
				// referenced event.
				Items.Add(r.Name).SubItems.Add(r.Type.ToString());
			}
			EndUpdate();
		}

		public void ClearList()
		{
			Items.Clear();
		}
	}
}
