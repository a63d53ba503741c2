using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Parameters;

namespace FENNORIO.PropertySheets
{
    /// <summary>
    /// A dialog that picks parameters from a collection by ticking them in the folder tree of the
    /// ECM file; parameters in no folder are listed at the top level. Checking a folder checks all
    /// it holds. SelectedParameters keeps the order of the list it was given, newly ticked IDs last.
    /// </summary>
    public class ParameterSelectTree : Form
    {
        private TreeView tree = new TreeView();
        private List<long> _selected = new List<long>();
        private bool _checking;

        public ParameterSelectTree(Dictionary<long, ECMParameter> parameters)
        {
            Text = "Select Parameters";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 480);
            tree.Dock = DockStyle.Fill;
            tree.CheckBoxes = true;
            tree.AfterCheck += new TreeViewEventHandler(tree_AfterCheck);
            TreeViewSearch search = new TreeViewSearch(tree);
            search.Dock = DockStyle.Top;
            Button ok = new Button();
            ok.Text = "OK";
            ok.Location = new Point(190, 8);
            ok.DialogResult = DialogResult.OK;
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Location = new Point(272, 8);
            cancel.DialogResult = DialogResult.Cancel;
            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            Controls.Add(tree);
            Controls.Add(search);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;

            List<long> placed = new List<long>();
            if (Config.Instance.A2LXml != null)
                AddFolder(Config.Instance.A2LXml.SelectSingleNode("A2L/Folder"), tree.Nodes, parameters, placed);
            foreach (ECMParameter param in parameters.Values)
            {
                if (!placed.Contains(param.ParameterID))
                    tree.Nodes.Add(new TreeNode(param.Name, param.ParameterID));
            }
            if (tree.Nodes.Count > 0)
                tree.Nodes[0].Expand();
        }

        /// <summary>
        /// Adds the folder (ValueMember -1) if it or a sub-folder holds one of the parameters.
        /// </summary>
        private void AddFolder(XmlNode folder, TreeNodeCollection nodes, Dictionary<long, ECMParameter> parameters, List<long> placed)
        {
            if (folder == null)
                return;
            TreeNode node = new TreeNode(folder.Attributes["Name"].Value, -1);
            foreach (XmlNode subFolder in folder.SelectNodes("Folder"))
                AddFolder(subFolder, node.Nodes, parameters, placed);
            foreach (XmlNode id in folder.SelectNodes("ParmID"))
            {
                ECMParameter param;
                if (parameters.TryGetValue(Convert.ToInt64(id.InnerText), out param))
                {
                    node.Nodes.Add(new TreeNode(param.Name, param.ParameterID));
                    placed.Add(param.ParameterID);
                }
            }
            if (node.Nodes.Count > 0)
                nodes.Add(node);
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (TreeNode child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        private void tree_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeNode node = (TreeNode)e.Node;
            if (_checking)
                return;
            if (node.ValueMember == -1)
            {
                // Each child raises AfterCheck in turn, down to the parameters
                foreach (TreeNode child in node.Nodes)
                    child.Checked = node.Checked;
            }
            else if (node.Checked && !_selected.Contains(node.ValueMember))
                _selected.Add(node.ValueMember);
            else if (!node.Checked)
                _selected.Remove(node.ValueMember);
        }

        /// <summary>
        /// The IDs of the ticked parameters; a copy, which the caller may change.
        /// </summary>
        public List<long> SelectedParameters
        {
            get { return new List<long>(_selected); }
            set
            {
                _selected = new List<long>(value);
                _checking = true;
                foreach (TreeNode node in AllNodes(tree.Nodes))
                    node.Checked = node.ValueMember != -1 && _selected.Contains(node.ValueMember);
                _checking = false;
            }
        }

        /// <summary>
        /// Selects and shows the node of this parameter.
        /// </summary>
        public long FocusedParameter
        {
            set
            {
                foreach (TreeNode node in AllNodes(tree.Nodes))
                {
                    if (node.ValueMember == value)
                    {
                        tree.SelectedNode = node;
                        node.EnsureVisible();
                        break;
                    }
                }
            }
        }
    }
}
