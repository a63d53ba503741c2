using System.ComponentModel;
using System.Windows.Forms;

using FENNORIO.Parameters;
using FENNORIO.Common;

using C1.Win.C1List;
using C1.Win.C1Input;

namespace FENNORIO.Calibration
{
    /// <summary>
    ///    A generic dialog to display a CalDataTableDisplay control.
    /// </summary>
    public partial class CalDataTableForm : Form
    {
        public CalDataTableForm()
        {
            InitializeComponent();
        }

        public CalDataTableForm(ECMParameter param, string title) : this()
        {
            this.Text = title;
            // The axis table is edited as a calibration control, as set in the designer.
            calDataTableDisplay.InitializeControl(param, CalControlType.Calibration);
        }

        /// <summary>
        /// If true, operations on data points should result in a negative clipboard copy.
        /// </summary>
        public bool InvertOnClipboardCopy
        {
            get
            {
                return calDataTableDisplay.InvertOnClipboardCopy;
            }
            set
            {
                calDataTableDisplay.InvertOnClipboardCopy = value;
            }
        }

        public event LinkEventHandler LinkClick;
        private void calDataTableDisplay_LinkClick(LinkEventArgs args)
        {
            if (LinkClick != null)
            {
                // Forwards the incoming args so subscribers receive the clicked link target.
                LinkClick(args);
            }
        }

        private void formulaComboBox_BeforeOpen(object sender, CancelEventArgs e)
        {
            // Rebuilt on every open so formulas saved since the last open appear; clearing first
            // avoids duplicate entries.
            formulaComboBox.ClearItems();
            foreach (string item in RegistryAccess.GetRecentItems("CalibrationFormulas"))
            {
                formulaComboBox.AddItem(item);
            }
        }

        private void applyFormulaButton_Click(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(formulaComboBox.Text))
            {
                calDataTableDisplay.ApplyFunction(formulaComboBox.Text);
                // Recorded only after ApplyFunction returns, so a formula that throws is not
                // remembered.
                RegistryAccess.SetRecentItem("CalibrationFormulas", formulaComboBox.Text);
            }
        }
    }
}
