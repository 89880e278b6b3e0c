using System;
using System.Windows.Forms;

namespace dPanel.UI
{
    /// <summary>A "label = value" tree node whose value is one of its ComboBox's items.</summary>
    public class DropDownTreeNode : TreeNode
    {
        public ComboBox ComboBox { get; set; }
    }

    /// <summary>
    /// A tree that edits a DropDownTreeNode by showing the node's ComboBox over it. Picking an
    /// item sets the node's value; Escape or leaving the box closes it without a change.
    /// </summary>
    public class DropDownTreeView : TreeView
    {
        private DropDownTreeNode _editNode;
        private int _originalIndex;

        /// <summary>Called after the user has picked a different value for a node.</summary>
        public EventHandler NotifySelectedEvent { get; set; }

        public void ShowDropDownList(DropDownTreeNode node, bool droppedDown)
        {
            if (node == null || node.ComboBox == null || node.TreeView != this) return;
            HideDropDownList(false);

            var box = node.ComboBox;
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            // The box shows the node's current value, whatever was selected in it before.
            var current = box.Items.IndexOf(ConfigBinding.ParseValue(node.Text));
            if (current != -1)
                box.SelectedIndex = current;
            _originalIndex = box.SelectedIndex;
            _editNode = node;

            node.EnsureVisible();
            var bounds = node.Bounds;
            box.Location = bounds.Location;
            box.Width = Math.Max(bounds.Width + SystemInformation.VerticalScrollBarWidth, 100);
            if (!Controls.Contains(box))
                Controls.Add(box);
            box.SelectionChangeCommitted += ComboBox_SelectionChangeCommitted;
            box.KeyDown += ComboBox_KeyDown;
            box.Leave += ComboBox_Leave;
            box.Visible = true;
            box.BringToFront();
            box.Focus();
            box.DroppedDown = droppedDown;
        }

        private void ComboBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            HideDropDownList(true);
        }

        private void ComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // The key press is suppressed too, so the tree, focused again, does not take the
            // Return as a request to edit the node.
            if (e.KeyCode == Keys.Escape)
            {
                HideDropDownList(false);
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                HideDropDownList(true);
                e.SuppressKeyPress = true;
            }
        }

        private void ComboBox_Leave(object sender, EventArgs e)
        {
            HideDropDownList(false);
        }

        /// <summary>Closes the box, keeping its selection as the node's value or restoring the old one.</summary>
        private void HideDropDownList(bool accept)
        {
            var node = _editNode;
            if (node == null) return;
            // Cleared first: removing the box moves the focus, which calls back in here.
            _editNode = null;

            var box = node.ComboBox;
            box.SelectionChangeCommitted -= ComboBox_SelectionChangeCommitted;
            box.KeyDown -= ComboBox_KeyDown;
            box.Leave -= ComboBox_Leave;
            if (box.DroppedDown)
                box.DroppedDown = false;

            var changed = false;
            if (accept && box.SelectedItem != null)
            {
                var item = box.SelectedItem.ToString();
                var label = node.Text.IndexOf(" =", StringComparison.Ordinal) == -1 ? node.Text.Trim() : node.Text.Substring(0, node.Text.IndexOf(" =", StringComparison.Ordinal));
                changed = item != ConfigBinding.ParseValue(node.Text);
                node.Text = label + " = " + item;
            }
            else
            {
                box.SelectedIndex = _originalIndex;
            }

            box.Visible = false;
            Controls.Remove(box);
            Focus();
            SelectedNode = node;

            if (changed && NotifySelectedEvent != null)
                NotifySelectedEvent(this, EventArgs.Empty);
        }
    }
}
