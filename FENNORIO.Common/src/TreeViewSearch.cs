/*
 * A collapsible search panel that finds nodes in a TreeView whose text contains the typed string,
 * ignoring case, and steps through them. Typing restarts a one-second timer so that Search runs
 * only after the user pauses, while the folder checkbox and the Clear button run it at once.
 * Search walks the whole tree through FindMatches and tints every match light blue.
 * HighlightCurrentItem then selects and darkens the current match and refreshes the "Match n of m"
 * label. All handlers share the matches list and currentMatchIndex, and the index is -1 whenever
 * there are no matches.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace FENNORIO.Common
{
    public partial class TreeViewSearch : UserControl
    {
        /// <summary>
        /// The collapsed height leaves room only for the expander and label row; the expanded
        /// height is the full panel with the text box and buttons.
        /// </summary>
        private const int HeightCollapsed = 26;
        private const int HeightExpanded = 100;
        /// <summary>
        /// Pause in milliseconds after the last keystroke before a search runs.
        /// </summary>
        private const int SearchTimerInterval = 1000;
        /// <summary>
        /// Position in matches of the node shown as current; -1 means there is none.
        /// </summary>
        private int currentMatchIndex = -1;
        private TreeView _treeView;
        private Timer searchTimer;
        private List<TreeNode> matches;

        /// <summary>
        /// The tree is only stored here and is not searched until the first Search; the panel
        /// starts collapsed with an empty count label.
        /// </summary>
        public TreeViewSearch(TreeView treeViewTree)
        {
            InitializeComponent();

            _treeView = treeViewTree;
            labelMatchCount.Text = string.Empty;
            Height = HeightCollapsed;

            matches = new List<TreeNode>();
            currentMatchIndex = -1;

            searchTimer = new Timer();
            searchTimer.Interval = SearchTimerInterval;
            // Search stops the timer first, so each pause in typing triggers exactly one search.
            searchTimer.Tick += new EventHandler(SearchTimerTick);
        }

        /// <summary>
        /// Rebuilds the match list from the current text and folder option and redraws the
        /// highlights. The old matches are reset to white before the list is replaced; otherwise
        /// nodes that no longer match would stay tinted.
        /// </summary>
        private void Search()
        {
            searchTimer.Stop();
            // Disabling the control blocks input during the tree walk, and Refresh paints
            // "Searching..." before a possibly long walk.
            this.Enabled = false;
            labelSearch.Text = "Search";
            labelMatchCount.Text = "Searching...";
            foreach (TreeNode node in matches)
            {
                node.BackColor = Color.White;
            }
            Refresh();
            if (string.IsNullOrEmpty(textBoxSearch.Text))
            {
                currentMatchIndex = -1;
                matches.Clear();
            }
            else
            {
                matches = FindMatches(_treeView.Nodes, textBoxSearch.Text, checkBoxIncludeFolders.Checked);
                // A new search always restarts navigation at the first match.
                if (matches.Count > 0) currentMatchIndex = 0;
                else currentMatchIndex = -1;
            }
            foreach (TreeNode node in matches)
            {
                node.BackColor = Color.LightBlue;
            }
            // The label texts set below are overwritten by HighlightCurrentItem whenever there is
            // search text or a match; for example, text with no matches ends up as "Match 0 of 0".
            if (Height > HeightCollapsed)
            {
                labelSearch.Text = "Search";
                if (string.IsNullOrEmpty(textBoxSearch.Text) || matches.Count < 1)
                {
                    labelMatchCount.Text = string.Empty;
                }
                else
                {
                    labelMatchCount.Text = string.Format("Match 1 of {0}", matches.Count);
                }
            }
            else
            {
                if (string.IsNullOrEmpty(textBoxSearch.Text))
                {
                    labelSearch.Text = "Search";
                    labelMatchCount.Text = string.Empty;
                }
                else
                {
                    if (matches.Count < 1)
                    {
                        labelSearch.Text = "Search: " + textBoxSearch.Text;
                        labelMatchCount.Text = string.Empty;
                    }
                    else
                    {
                        labelSearch.Text = "Search: " + textBoxSearch.Text;
                        labelMatchCount.Text = string.Empty;
                    }
                }
            }
            UpdatePreviousNextButtons();
            HighlightCurrentItem();
            Enabled = true;
            textBoxSearch.Focus();
        }

        /// <summary>
        /// Walks the tree depth first, testing each node before its children, so the result lists
        /// matches in top-to-bottom tree order. Nodes with children are tested only when
        /// includeFolders is true, but their children are always searched. Both sides are
        /// upper-cased, so "Pump" matches "UMP".
        /// </summary>
        private List<TreeNode> FindMatches(TreeNodeCollection nodes, string text, bool includeFolders)
        {
            List<TreeNode> result = new List<TreeNode>();
            foreach (TreeNode node in nodes)
            {
                if (includeFolders || node.Nodes.Count < 1)
                {
                    if (node.Text.ToUpper().Contains(text.ToUpper()))
                    {
                        result.Add(node);
                    }
                }
                result.AddRange(FindMatches(node.Nodes, text, includeFolders));
            }
            return result;
        }

        /// <summary>
        /// Selects, darkens and scrolls to the current match only when the index is in range. With
        /// text and 3 matches at index 1 the label reads "Match 2 of 3"; with text but no matches
        /// it reads "Match 0 of 0".
        /// </summary>
        private void HighlightCurrentItem()
        {
            if (currentMatchIndex >= 0 && currentMatchIndex < matches.Count)
            {
                _treeView.SelectedNode = matches[currentMatchIndex];
                matches[currentMatchIndex].BackColor = Color.SteelBlue;
                matches[currentMatchIndex].EnsureVisible();
            }

            if (matches.Count > 0 || !string.IsNullOrEmpty(textBoxSearch.Text))
            {
                labelMatchCount.Text = string.Format("Match {0} of {1}", currentMatchIndex + 1, matches.Count);
            }
            UpdatePreviousNextButtons();
        }

        /// <summary>
        /// The buttons need at least two matches, so a single match leaves both disabled.
        /// </summary>
        private void UpdatePreviousNextButtons()
        {
            buttonNext.Enabled = false;
            buttonPrevious.Enabled = false;
            if (matches.Count > 1)
            {
                buttonNext.Enabled = true;
                buttonPrevious.Enabled = true;
            }
        }

        /// <summary>
        /// Collapsing moves the query into the search label and blanks the count; expanding
        /// restores the plain label and the count, then focuses the text box.
        /// </summary>
        void ButtonExpanderClick(object sender, EventArgs e)
        {
            if (Height > HeightCollapsed)
            {
                Height = HeightCollapsed;
                pictureBoxExpander.Image = Properties.Resources.ExpanderDown;
                labelMatchCount.Text = string.Empty;
                if (!string.IsNullOrEmpty(textBoxSearch.Text))
                {
                    labelSearch.Text = "Search: " + textBoxSearch.Text;
                }
            }
            else
            {
                Height = HeightExpanded;
                pictureBoxExpander.Image = Properties.Resources.ExpanderUp;
                labelSearch.Text = "Search";
                if (!string.IsNullOrEmpty(textBoxSearch.Text) && matches.Count > 0)
                {
                    labelMatchCount.Text = string.Format("Match {0} of {1}", currentMatchIndex + 1, matches.Count);
                }
                textBoxSearch.Focus();
            }
        }

        void ButtonClearClick(object sender, EventArgs e)
        {
            textBoxSearch.Text = string.Empty;
            Search();
        }

        /// <summary>
        /// The outgoing match goes back to light blue before the index moves, and moving past the
        /// last match wraps to 0; for example, index 2 of 3 matches becomes 0. The button is
        /// enabled only with two or more matches, and Search has then set the index to 0.
        /// </summary>
        void ButtonNextClick(object sender, EventArgs e)
        {
            matches[currentMatchIndex].BackColor = Color.LightBlue;
            currentMatchIndex++;
            if (currentMatchIndex >= matches.Count)
            {
                currentMatchIndex = 0;
            }
            HighlightCurrentItem();
            textBoxSearch.Focus();
        }

        /// <summary>
        /// Moving back from 0 wraps to the last match; for example, with 3 matches index 0 becomes
        /// 2.
        /// </summary>
        void ButtonPreviousClick(object sender, EventArgs e)
        {
            matches[currentMatchIndex].BackColor = Color.LightBlue;
            currentMatchIndex--;
            if (currentMatchIndex < 0)
            {
                currentMatchIndex = matches.Count - 1;
            }
            HighlightCurrentItem();
            textBoxSearch.Focus();
        }

        /// <summary>
        /// Each keystroke restarts the 1000 ms timer, so the search starts one second after the
        /// last keystroke.
        /// </summary>
        void TextBoxSearchTextChanged(object sender, EventArgs e)
        {
            searchTimer.Stop();
            searchTimer.Start();
            labelMatchCount.Text = "Searching...";
        }

        /// <summary>
        /// A change to the folder option changes the match set, so the search runs at once without
        /// waiting for the timer.
        /// </summary>
        void CheckBoxIncludeFoldersCheckedChanged(object sender, EventArgs e)
        {
            Search();
        }

        void SearchTimerTick(object sender, EventArgs e)
        {
            Search();
        }
    }
}
