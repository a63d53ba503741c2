/*
 * Builds a small fixed-layout dialog with a multi-line text box, a button that opens a font dialog
 * and shows the chosen font, and a colour picker. These are exposed as LabelText, LabelFont and
 * LabelForeColor. The constructor lays out the controls and then sets the defaults through those
 * properties. There is no Apply, and Cancel closes without raising LabelChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using FENNORIO.Controls;

namespace FENNORIO.PropertySheets
{
    /// <summary>
    /// The property sheet of a dashboard label: its text, font and colour. OK raises LabelChanged
    /// once, with the form as sender, since the designer makes a new label for each LabelChanged.
    /// </summary>
    public class LabelProperties : Form
    {
        private TextBox labelText = new TextBox();
        private Button fontButton = new Button();
        private ColorPicker foreColor = new ColorPicker();
        /// <summary>
        /// Holds the font itself; the button only shows its name and size.
        /// </summary>
        private Font _labelFont;

        public event EventHandler LabelChanged;

        public LabelProperties()
        {
            Text = "Label Properties";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 200);
            labelText.Multiline = true;
            labelText.SetBounds(90, 12, 278, 60);
            fontButton.SetBounds(90, 82, 278, 26);
            fontButton.Click += new EventHandler(fontButton_Click);
            foreColor.SetBounds(90, 118, 80, 22);
            foreColor.BorderStyle = BorderStyle.FixedSingle;
            Button ok = new Button();
            ok.Text = "OK";
            ok.Location = new Point(210, 162);
            // LabelChanged is raised before DialogResult closes the form, so handlers still read
            // the values from the open sheet.
            ok.Click += delegate { OnLabelChanged(); DialogResult = DialogResult.OK; };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.Location = new Point(293, 162);
            cancel.DialogResult = DialogResult.Cancel;
            // Parallel arrays: each caption sits 3 or 4 pixels below the top of the control it
            // names (12, 82 and 118).
            string[] captions = { "Text", "Font", "Colour" };
            int[] tops = { 15, 86, 120 };
            for (int i = 0; i < captions.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.SetBounds(12, tops[i], 70, 20);
                Controls.Add(label);
            }
            Controls.AddRange(new Control[] { labelText, fontButton, foreColor, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;

            // The settings of a new label
            LabelText = "Label";
            // Must be set before the font button can be clicked, since the dialog starts from
            // LabelFont. The button then reads "Microsoft Sans Serif, 12 pt".
            LabelFont = new Font("Microsoft Sans Serif", 12f);
            LabelForeColor = Color.Black;
        }

        private void fontButton_Click(object sender, EventArgs e)
        {
            // The dialog is disposed on leaving the block. Cancel leaves LabelFont unchanged.
            using (FontDialog dialog = new FontDialog())
            {
                dialog.Font = LabelFont;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    LabelFont = dialog.Font;
            }
        }

        protected virtual void OnLabelChanged()
        {
            if (LabelChanged != null)
                LabelChanged(this, EventArgs.Empty);
        }

        public string LabelText
        {
            get { return labelText.Text; }
            set { labelText.Text = value; }
        }

        public Font LabelFont
        {
            get { return _labelFont; }
            set
            {
                _labelFont = value;
                // Needs a non-null font. SizeInPoints is shown, so a font made in another unit
                // still reads in points.
                fontButton.Text = value.Name + ", " + value.SizeInPoints + " pt";
            }
        }

        public Color LabelForeColor
        {
            get { return foreColor.Color; }
            set { foreColor.Color = value; }
        }
    }
}
