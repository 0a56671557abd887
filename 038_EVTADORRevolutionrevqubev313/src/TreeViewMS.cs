using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace EVTADOR.Revolution.revqube.v313
{
	/// <summary>
	/// A tree view whose nodes can be selected several at a time (the Platforms screen's available
	/// cells): a click selects the node alone, a Ctrl+click adds it to the selection or takes it
	/// out again. The selected nodes are shown highlighted.
	/// </summary>
	public class TreeViewMS : TreeView
	{
		private readonly ArrayList m_selectedNodes = new ArrayList();

		public ArrayList SelectedNodes
		{
			get { return m_selectedNodes; }
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			bool adding = (Control.ModifierKeys & Keys.Control) == Keys.Control;
			foreach (TreeNode node in m_selectedNodes.ToArray())
			{
				// Nodes the tree no longer holds (it was filled anew) leave the selection.
				if (!adding || node.TreeView != this)
					Highlight(node, false);
			}
			if (adding && m_selectedNodes.Contains(e.Node))
			{
				Highlight(e.Node, false);
				return;
			}
			Highlight(e.Node, true);
		}

		private void Highlight(TreeNode node, bool selected)
		{
			node.BackColor = selected ? SystemColors.Highlight : Color.Empty;
			node.ForeColor = selected ? SystemColors.HighlightText : Color.Empty;
			if (selected)
				m_selectedNodes.Add(node);
			else
				m_selectedNodes.Remove(node);
		}
	}
}
