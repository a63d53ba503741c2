using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using FENNORIO.Common;
using FENNORIO.Logging;
using FENNORIO.Parameters;

namespace FENNORIO.Charting
{
    /// <summary>
    /// The chart selection pane: every parameter of the active log with a check box that puts it
    /// on the charts, its unit, the colour it is drawn in and its value at each marker (M1..Mn).
    /// </summary>
    public class ChartParameters : UserControl
    {
        /// <summary>Raised when the user checks or unchecks a parameter.</summary>
        public event EventHandler Changed;

        /// <summary>
        /// Columns 0 to 2 are parameter, unit and colour, so marker i sits in column 3 + i.
        /// </summary>
        private const int MarkerColumn = 3;
        private ListView parameterListView;
        private DataTable _data;
        private int[] _markers;
        /// <summary>
        /// True while items are filled or checked from code, so ItemChecked raises Changed only for
        /// the user's own clicks.
        /// </summary>
        private bool _updating;

        public ChartParameters()
        {
            parameterListView = new ListView();
            parameterListView.Dock = DockStyle.Fill;
            parameterListView.View = View.Details;
            parameterListView.CheckBoxes = true;
            parameterListView.FullRowSelect = true;
            parameterListView.HideSelection = false;
            parameterListView.Columns.Add("Parameter", 220);
            parameterListView.Columns.Add("Unit", 80);
            parameterListView.Columns.Add("Colour", 50);
            parameterListView.ItemChecked += new ItemCheckedEventHandler(parameterListView_ItemChecked);
            Controls.Add(parameterListView);
            Name = "ChartParameters";
            Size = new Size(1254, 147);
        }

        public VisualStyles VisualStyle
        {
            set { parameterListView.BackColor = (value == VisualStyles.Black) ? Color.Gainsboro : SystemColors.Window; }
        }

        public int[] Markers
        {
            set
            {
                _markers = value;
                UpdateMarkerColumns();
            }
        }

        public List<LogSettings.ECMParameterValues> SelectedParametersValues
        {
            get
            {
                List<LogSettings.ECMParameterValues> result = new List<LogSettings.ECMParameterValues>();
                foreach (ListViewItem item in parameterListView.Items)
                {
                    // Items tagged with an ECMParameter are skipped, so this list is empty after
                    // the other LoadDataSet overload.
                    if (item.Checked && item.Tag is LogSettings.ECMParameterValues) result.Add((LogSettings.ECMParameterValues)item.Tag);
                }
                return result;
            }
            set
            {
                // Matched by paramID rather than by reference, so values taken from an earlier
                // load still check the same parameters.
                SetChecked(item => item.Tag is LogSettings.ECMParameterValues &&
                    value.Exists(v => v.paramID == ((LogSettings.ECMParameterValues)item.Tag).paramID));
            }
        }

        public List<ECMParameter> SelectedParameters
        {
            get
            {
                List<ECMParameter> result = new List<ECMParameter>();
                foreach (ListViewItem item in parameterListView.Items)
                {
                    if (item.Checked && item.Tag is ECMParameter) result.Add((ECMParameter)item.Tag);
                }
                return result;
            }
            // Matched by reference, so only the same ECMParameter objects get checked.
            set { SetChecked(item => value.Contains(item.Tag as ECMParameter)); }
        }

        public void LoadDataSet(List<LogSettings.ECMParameterValues> parameterValues, DataTable data)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (LogSettings.ECMParameterValues values in parameterValues)
            {
                // The item name, here paramID, is the DataTable column that marker values are read
                // from.
                items.Add(CreateItem(values.paramName, values.paramUnit, values.paramID, values));
            }
            Fill(items, data);
        }

        public void LoadDataSet(List<ECMParameter> parameters, DataTable data)
        {
            List<ListViewItem> items = new List<ListViewItem>();
            foreach (ECMParameter parameter in parameters)
            {
                // The ID as text must equal the DataTable column name for marker values to show.
                items.Add(CreateItem(parameter.Name, parameter.Unit, parameter.ParameterID.ToString(), parameter));
            }
            Fill(items, data);
        }

        public void ClearDataSet()
        {
            // With no items and no table, every marker column is removed as well.
            Fill(new List<ListViewItem>(), null);
        }

        /// <summary>Shows the colours the charts were just drawn with.</summary>
        public void ChartRefresh()
        {
            foreach (ListViewItem item in parameterListView.Items)
            {
                // Every item holds one of the two tag types set by LoadDataSet, so any tag that is
                // not an ECMParameter is taken as ECMParameterValues.
                item.SubItems[2].BackColor = (item.Tag is ECMParameter) ?
                    ParameterColorManager.GetActiveColor((ECMParameter)item.Tag) :
                    ParameterColorManager.GetActiveColor((LogSettings.ECMParameterValues)item.Tag);
            }
        }

        public void UpdateMarkers(MarkerEventArgs e)
        {
            Markers = e.Markers;
        }

        private ListViewItem CreateItem(string name, string unit, string column, object tag)
        {
            ListViewItem item = new ListViewItem(new string[] { name, unit, String.Empty });
            // Without this the row style would override the colour cell's BackColor.
            item.UseItemStyleForSubItems = false;
            // UpdateMarkerColumns reads the DataTable column by this name.
            item.Name = column;
            item.Tag = tag;
            return item;
        }

        private void Fill(List<ListViewItem> items, DataTable data)
        {
            _updating = true;
            _data = data;
            // Markers are row indexes into the old table, so they are dropped with it.
            _markers = null;
            parameterListView.BeginUpdate();
            parameterListView.Items.Clear();
            parameterListView.Items.AddRange(items.ToArray());
            parameterListView.EndUpdate();
            // _markers is null here, so this strips all marker columns until Markers is set again.
            UpdateMarkerColumns();
            _updating = false;
        }

        private void SetChecked(Predicate<ListViewItem> isChecked)
        {
            _updating = true;
            foreach (ListViewItem item in parameterListView.Items)
            {
                item.Checked = isChecked(item);
            }
            _updating = false;
        }

        /// <summary>One column per marker, holding each parameter's value at the marker's row.</summary>
        private void UpdateMarkerColumns()
        {
            // Null markers count as none.
            int count = (_markers != null) ? _markers.Length : 0;
            parameterListView.BeginUpdate();
            while (parameterListView.Columns.Count > MarkerColumn + count)
            {
                parameterListView.Columns.RemoveAt(parameterListView.Columns.Count - 1);
            }
            while (parameterListView.Columns.Count < MarkerColumn + count)
            {
                // Headers count from 1: with two markers, columns 3 and 4 are named M1 and M2.
                parameterListView.Columns.Add("M" + (parameterListView.Columns.Count - MarkerColumn + 1), 90, HorizontalAlignment.Right);
            }
            foreach (ListViewItem item in parameterListView.Items)
            {
                // The marker cells of every row are rebuilt from scratch, so their count always
                // matches the columns.
                while (item.SubItems.Count > MarkerColumn)
                {
                    item.SubItems.RemoveAt(MarkerColumn);
                }
                for (int i = 0; i < count; i++)
                {
                    int row = _markers[i];
                    // The cell stays blank with no table, no column for this parameter, or a
                    // marker row outside the table, such as -1.
                    bool known = (_data != null) && _data.Columns.Contains(item.Name) && (row >= 0) && (row < _data.Rows.Count);
                    // Three decimals in invariant culture, so 12.3456 shows as "12.346" in every
                    // locale.
                    item.SubItems.Add(known ? Convert.ToDouble(_data.Rows[row][item.Name]).ToString("F3", CultureInfo.InvariantCulture) : String.Empty);
                }
            }
            parameterListView.EndUpdate();
        }

        private void parameterListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Changes made from code during Fill or SetChecked are not reported.
            if (!_updating && (Changed != null))
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
