/*
 * Keeps a column of editors in slew mode, one per chosen measurement, and relays each editor's
 * send request through SendAutoSyncRequest. The context menu, rebuilt every time it opens from
 * Config's chartable parameters, adds or removes editors; Serialize and Deserialize save and
 * restore the chosen parameter IDs. The panel stays disabled until Online is set true, at which
 * point every slewed parameter goes out in one read or write message through RequestSendMessage.
 * Deserialize looks parameters up in Config, so the workspace's ECM definition has to be loaded
 * before it runs.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using FENNORIO.Calibration;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Messages;
using FENNORIO.Parameters;

namespace FENNORIO.Designer
{
    /// <summary>
    /// The slew tool window: editors that force live values of the ECM. Its context menu adds or
    /// removes a measurement; every edit is sent at once, and on connecting the values are read
    /// from the ECM or written to it, as Config.OnSlewConnect says.
    /// </summary>
    public class SlewWorkspace : UserControl
    {
        /// <summary>
        /// Only AddSlew adds controls to this panel, so every child is a CalControlBase and the
        /// casts in the loops below hold.
        /// </summary>
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        private readonly ContextMenuStrip menu = new ContextMenuStrip();

        [Category("Events")]
        [Description("Occurs when a message is to be sent to the ECM.")]
        public event PassMessageEventHandler RequestSendMessage;

        [Category("Events")]
        [Description("Occurs when a slewed value is to be sent to the ECM.")]
        public event LinkEventHandler SendAutoSyncRequest;

        public SlewWorkspace()
        {
            panel.Dock = DockStyle.Fill;
            panel.AutoScroll = true;
            panel.FlowDirection = FlowDirection.TopDown;
            panel.WrapContents = false;
            // Stays disabled until Online is set true.
            panel.Enabled = false;
            menu.Opening += new CancelEventHandler(menu_Opening);
            ContextMenuStrip = menu;
            Controls.Add(panel);
        }

        /// <summary>
        /// Slewing is possible only online; going online reads or writes the slewed values.
        /// </summary>
        public bool Online
        {
            set
            {
                panel.Enabled = value;
                // Nothing is sent when there are no slews or no subscriber, and setting Online
                // false only disables the panel.
                if (value && panel.Controls.Count > 0 && RequestSendMessage != null)
                {
                    BelderiaMessage message;
                    if (Config.Instance.OnSlewConnect == SlewConnectionBehavior.AutoDownload)
                        message = new WriteCalibrationMessage();
                    else
                        message = new ReadCalibrationMessage();
                    foreach (CalControlBase control in panel.Controls)
                    {
                        // The message type decides each parameter's form: writeable for a write,
                        // readable for a read.
                        message.AddParameter(message is WriteCalibrationMessage ? control.ECMParam.AsWriteableMessageParameter() : control.ECMParam.AsReadableMessageParameter());
                    }
                    RequestSendMessage(message);
                }
            }
        }

        public void ClearDesigner()
        {
            // Disposing a control removes it from its parent's Controls, so the count falls on
            // each pass; a foreach here would change the collection it enumerates.
            while (panel.Controls.Count > 0)
            {
                panel.Controls[0].Dispose();
            }
        }

        /// <summary>
        /// A Slew element with the ID of each slewed parameter.
        /// </summary>
        public XmlDocument Serialize()
        {
            XmlDocument doc = new XmlDocument();
            XmlElement slew = doc.CreateElement("Slew");
            foreach (CalControlBase control in panel.Controls)
            {
                // IDs are written in panel order, which Deserialize restores.
                slew.AppendChild(doc.CreateElement("Parameter")).InnerText = control.ECMParam.ParameterID.ToString();
            }
            doc.AppendChild(slew);
            return doc;
        }

        public void Deserialize(XmlDocument workspace)
        {
            ClearDesigner();
            ECMParameter param;
            foreach (XmlNode node in workspace.SelectNodes("Workspace/Slew/Parameter"))
            {
                // IDs the current definition does not list as chartable are skipped without
                // notice; text that is not a whole number makes Convert.ToInt64 throw
                // FormatException.
                if (Config.Instance.ChartableParamsCollection.TryGetValue(Convert.ToInt64(node.InnerText), out param))
                    AddSlew(param);
            }
        }

        /// <summary>
        /// A scalar, flag or enumeration measurement gets its calibration editor, as a slew control.
        /// </summary>
        private void AddSlew(ECMParameter param)
        {
            CalControlBase control;
            switch (param.DisplayType)
            {
                case A2LParameterType.Scalar:
                    control = new CalNumericDisplay(param, CalControlType.Slew);
                    break;
                case A2LParameterType.Flag:
                    control = new CalCheckBoxDisplay(param, CalControlType.Slew);
                    break;
                case A2LParameterType.Enumerated:
                    control = new CalEnumDisplay(param, CalControlType.Slew);
                    break;
                // Any other display type adds nothing, so such an ID from a workspace is dropped.
                default:
                    return;
            }
            // Sized 30 pixels narrower than the panel at the moment it is added; nothing here
            // resizes it later.
            control.Width = panel.Width - 30;
            control.SendAutoSyncRequest += new LinkEventHandler(control_SendAutoSyncRequest);
            panel.Controls.Add(control);
        }

        private void control_SendAutoSyncRequest(LinkEventArgs args)
        {
            if (SendAutoSyncRequest != null)
                SendAutoSyncRequest(args);
        }

        /// <summary>
        /// One checked item per measurement: checked ones are slewed, a click adds or removes one.
        /// </summary>
        private void menu_Opening(object sender, CancelEventArgs e)
        {
            // Rebuilt at each opening so the items follow the current definition and the current
            // slews.
            menu.Items.Clear();
            foreach (ECMParameter param in Config.Instance.ChartableParamsCollection.Values)
            {
                CalControlBase shown = null;
                foreach (CalControlBase control in panel.Controls)
                {
                    // Matched by reference, so a slew is found only when its editor holds the same
                    // object Config has in its collection.
                    if (control.ECMParam == param)
                        shown = control;
                }
                ToolStripMenuItem item = new ToolStripMenuItem(param.Name);
                item.Checked = shown != null;
                // The cast lets both types share one expression: the tag is the editor to remove
                // when the parameter is slewed, otherwise the parameter to add.
                item.Tag = (object)shown ?? param;
                item.Click += new EventHandler(item_Click);
                menu.Items.Add(item);
            }
            // Clearing Cancel lets the menu open with the items just built, even if it held none
            // beforehand.
            e.Cancel = false;
        }

        private void item_Click(object sender, EventArgs e)
        {
            object tag = ((ToolStripMenuItem)sender).Tag;
            // Disposing the editor takes it off the panel; a parameter tag instead adds a new
            // editor for it.
            if (tag is CalControlBase)
                ((CalControlBase)tag).Dispose();
            else
                AddSlew((ECMParameter)tag);
        }
    }
}
