/*
 * Builds a tree of the visible dictionaries, sorted by ordinal file name, each with child nodes
 * for its event names. Every node's Tag is the owning SatoriDic, so SelectedDictionary works on
 * both root and child nodes. UpdateList rebuilds all nodes from mRoot.satori and then restores the
 * expanded roots and the selection by text. Managed dictionaries list their non-header events;
 * unmanaged ones list their unmanagedAnalyzer labels in grey.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Satolist
{
	/// <summary>
	/// 表示中の辞書と、その中の文と単語群の名前のツリー
	/// </summary>
	public class EventTree : TreeView
	{
		private RootWindow mRoot;

		public EventTree(RootWindow root)
		{
			mRoot = root;
			HideSelection = false;
		}

		// 作りなおす。開いていた辞書と選んでいたノードはそのまま
		public void UpdateList()
		{
			// Only root expansion is remembered, by dictionary name; child nodes never have
			// children of their own.
			List<string> expanded = Nodes.Cast<TreeNode>().Where(n => n.IsExpanded).Select(n => n.Text).ToList();
			// FullPath joins node texts with the tree's PathSeparator, for example
			// "dic01.txt\＊OnBoot". The same dictionary and name are therefore found again after
			// the rebuild even if their positions changed.
			string selected = (SelectedNode != null) ? SelectedNode.FullPath : null;
			BeginUpdate();
			Nodes.Clear();
			if (mRoot.satori != null)
			{
				foreach (SatoriDic dic in mRoot.satori.Dictionaries.Where(d => d.isVisible).OrderBy(d => d.fileNameN, StringComparer.Ordinal))
				{
					TreeNode node = Nodes.Add(dic.fileNameN);
					node.Tag = dic;
					IEnumerable<string> names;
					if (dic.isManaged)
					{
						// Distinct folds events that share a full name into one node. Selecting
						// that node then lists all of them in the event list.
						names = dic.Events.Where(ev => ev.EventType != SatoriEvent.TYPE.HEADER).Select(ev => SatoriKeyword.GetEventFullName(ev)).Distinct();
					}
					else
					{
						node.ForeColor = Color.Gray;
						names = (dic.unmanagedAnalyzer != null) ? dic.unmanagedAnalyzer.Labels : new List<string>();
					}
					foreach (string name in names)
					{
						node.Nodes.Add(name).Tag = dic;
					}
					if (expanded.Contains(dic.fileNameN))
					{
						node.Expand();
					}
				}
			}
			EndUpdate();
			foreach (TreeNode node in Nodes)
			{
				// Prepend tests the root itself before its children, so a selected dictionary node
				// is restored as well. If two nodes share a path, the last one wins.
				foreach (TreeNode child in node.Nodes.Cast<TreeNode>().Prepend(node))
				{
					if (child.FullPath == selected)
					{
						SelectedNode = child;
					}
				}
			}
		}

		public void RemoveFileNode(string fileNameN)
		{
			foreach (TreeNode node in Nodes)
			{
				// Only the first root whose text equals the name is removed.
				if (node.Text == fileNameN)
				{
					node.Remove();
					break;
				}
			}
		}

		// 選んでいるノードの辞書
		public SatoriDic SelectedDictionary
		{
			get { return (SelectedNode != null) ? (SatoriDic)SelectedNode.Tag : null; }
		}
	}
}
