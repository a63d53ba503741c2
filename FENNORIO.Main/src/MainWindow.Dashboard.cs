#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using C1.Win.C1Input;
using C1.Win.C1Command;
using C1.Win.C1Ribbon;
using DundasWinGauge;
using FENNORIO.Calibration;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Data;
using FENNORIO.Logging;
using FENNORIO.Main.Properties;
using FENNORIO.Messages;
using FENNORIO.Parameters;
using FENNORIO.PropertySheets;
using MessageBox = System.Windows.Forms.MessageBox;
using FENNORIO.Security;
using C1.Win.C1Ribbon.RibbonConcreteItems;
using FENNORIO.Designer;
using System.Diagnostics;


#endregion

namespace FENNORIO.Main
{
    public partial class MainWindow : C1RibbonForm
    {
        #region Dashboard Routines
        /// <summary>
        /// Updates the dashboard ribbon controls.
        /// </summary>
        private void UpdateDashboardRibbonControls()
        {
            // Show/hide the Dashboard workspace.
            _dashboardWorkspace.Visible = IsOnTab(ApplicationTabs.Dashboard);

            // Do we have the Dashboard workspace in Design mode?
            bool designing = (ApplicationMode == ApplicationModes.Design);

            // Enable/disable the insert Dashboard label/guage buttons.
            newLabelButton.Enabled = designing;
            // Labels and gauges can only be inserted in Design mode. Runtime disables both
            // buttons.
            newGaugeButton.Enabled = designing;

            // Does the Dashboard workspace have 2 or more controls selected?
            bool arrangingControls = _dashboardWorkspace.SelectedControlCount >= 2 ||
                                     _miniDashToolWindow.SelectedControlCount >= 2;

            // Enable/disable the Organize group.
            SetEnabledRecursively(organizeRibbonGroup, designing && arrangingControls);
        }

        /// <summary>
        /// Return a list of current dashboard parameters.
        /// </summary>
        /// <returns>List of ECMParameter values.</returns>
        private List<ECMParameter> GetDashboardContents()
        {
            return _dashboardWorkspace.GetParameterList();
        }
        private List<ECMParameter> GetMiniDashboardContents()
        {
            return _miniDashToolWindow.GetParameterList();
        }

        /// <summary>
        /// Return a list of current parameters table parameters.
        /// </summary>
        /// <returns>List of ECMParameter values.</returns>
        private List<ECMParameter> GetParametersTableContents()
        {
            return _parametersTable.GetParameterList();
        }

        /// <summary>
        ///  return a list of current guages 
        /// </summary>
        /// <returns>List of guages in ECMParameter form.</returns>
        private List<ECMParameter> GetGuageListContents()
        {
            return _guageList.GetParameterList();
        }

        /// <summary>
        /// Handles a tab switch event from the Workspace.
        /// If we're online, temporarily disconnect (or rather, switch the communications filter). 
        /// Will cause a handshake reset, but only until it's reestablished.
        /// </summary>
        /// <param name="newTab">if set to <c>true</c> the tab was just added.</param>
        private void Workspace_tabSwitched(bool newTab)
        {
            // This pause applies only when not in the KW configuration and only while online.
            // Otherwise a tab switch leaves communication untouched.
            if (!FENNORIO.Configuration.Config.Instance.IsKW &&
                OnlineStatus)
            {
                // Stopping and restarting forces a handshake reset, and the DAQ list is set up
                // again for the gauges of the tab now shown.
                StopCommunication();
                StartCommunication();
            }
        }

        #endregion

        #region Designer Event Handlers

        /// <summary>
        /// Handles changes to the designer's mode.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Designer_ModeSwitch(object sender, EventArgs e)
        {
            // The event carries no target mode; it only flips Design and Runtime. While
            // _isDesignerModeChanging is set, nothing happens, not even the title update.
            if (!_isDesignerModeChanging)
            {
                switch (ApplicationMode)
                {
                    case ApplicationModes.Design:
                        ApplicationMode = ApplicationModes.Normal;
                        break;
                    case ApplicationModes.Normal:
                        ApplicationMode = ApplicationModes.Design;
                        break;
                    // Any other mode is left unchanged, but the title is still refreshed below.
                    default:
                        break;
                }

                UpdateApplicationTitle();
            }
        }

        /// <summary>
        /// Handles selected control changes to the designer.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Designer_SelectedControlsChanged(object sender, EventArgs e)
        {
            bool designing = (ApplicationMode == ApplicationModes.Design);
            // Two or more selected controls in either the main or the mini dashboard count as
            // arranging, because the Organize commands act on both.
            bool arrangingControls = _dashboardWorkspace.SelectedControlCount >= 2 ||
                                     _miniDashToolWindow.SelectedControlCount >= 2;

            SetEnabledRecursively(organizeRibbonGroup, designing && arrangingControls);
            // Unlike UpdateDashboardRibbonControls, this also hides the Organize group, so it only
            // appears while designing with a multi-selection.
            SetVisibleRecursively(organizeRibbonGroup, designing && arrangingControls);
        }

        #endregion

        #region Ribbon Action Handlers

        /// <summary>
        /// Handles the Click event of the designModeToggleButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void designModeToggleButton_Click(object sender, EventArgs e)
        {
            // The button's pressed state decides the mode directly, so the mode follows the button
            // instead of being toggled.
            ApplicationMode = designModeToggleButton.Pressed ? ApplicationModes.Design : ApplicationModes.Normal;
            UpdateApplicationTitle();
        }

        /// <summary>
        /// Handles the Click event of the designModeStatusBarToggleButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void designModeStatusBarToggleButton_Click(object sender, EventArgs e)
        {
            ApplicationMode = designModeStatusBarToggleButton.Pressed ? ApplicationModes.Design : ApplicationModes.Normal;
        }

        /// <summary>
        /// Handles the Click event of the newLabelButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void newLabelButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.NewLabel();
        }

        /// <summary>
        /// Handles the Click event of the newGaugeButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void newGaugeButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.NewGauge();
        }

        /// <summary>
        /// Handles the Click event of the leftAlignButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void leftAlignButton_Click(object sender, EventArgs e)
        {
            // Each Organize command is sent to both the main dashboard and the mini dashboard,
            // since either one can hold the selection that enabled the group.
            _dashboardWorkspace.AlignToLeft();
            _miniDashToolWindow.AlignToLeft();
        }

        /// <summary>
        /// Handles the Click event of the centerAlignButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void centerAlignButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.AlignToCenter();
            _miniDashToolWindow.AlignToCenter();
        }

        /// <summary>
        /// Handles the Click event of the rightAlignButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void rightAlignButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.AlignToRight();
            _miniDashToolWindow.AlignToRight();
        }

        /// <summary>
        /// Handles the Click event of the topAlignButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void topAlignButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.AlignToTop();
            _miniDashToolWindow.AlignToTop();
        }

        /// <summary>
        /// Handles the Click event of the middleAlignButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void middleAlignButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.AlignToMiddle();
            _miniDashToolWindow.AlignToMiddle();
        }

        /// <summary>
        /// Handles the Click event of the bottomAlignButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bottomAlignButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.AlignToBottom();
            _miniDashToolWindow.AlignToBottom();
        }

        /// <summary>
        /// Handles the Click event of the expandToTallestButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandToTallestButton_Click(object sender, EventArgs e)
        {
            // Like the align commands, resizing goes to both dashboards.
            _dashboardWorkspace.ExpandToTallest();
            _miniDashToolWindow.ExpandToTallest();
        }

        /// <summary>
        /// Handles the Click event of the expandToWidestButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void expandToWidestButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.ExpandToWidest();
            _miniDashToolWindow.ExpandToWidest();
        }

        /// <summary>
        /// Handles the Click event of the shrinkToShortestButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void shrinkToShortestButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.ShrinkToShortest();
            _miniDashToolWindow.ShrinkToShortest();
        }

        /// <summary>
        /// Handles the Click event of the shrinkToNarrowestButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void shrinkToNarrowestButton_Click(object sender, EventArgs e)
        {
            _dashboardWorkspace.ShrinkToNarrowest();
            _miniDashToolWindow.ShrinkToNarrowest();
        }

        /// <summary>
        /// Handles the Click event (for all) of the ribbon buttons for specifying a new update interval.
        /// Used for dashboard gauges.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ribbonButtonGaugeUpdate_Click(object sender, EventArgs e)
        {
            // One handler serves every interval button. Senders that are not a RibbonButton are
            // ignored.
            RibbonButton button = sender as RibbonButton;
            if (button != null)
            {
                // The button's Tag must hold a number that Double.Parse accepts under the current
                // culture. A null Tag or non-numeric text throws here. The button's own Text is
                // reused in the split button label, so Tag and Text must describe the same
                // interval.
                _dashboardWorkspace.MaxUpdateRate = Double.Parse(button.Tag.ToString());
                ribbonSplitButtonGaugeUpdateInterval.Text = "Gauge Update Interval (" + button.Text + ")";
            }
        }

        /// <summary>
        /// Handles the Click event of the ribbonSplitButtonGaugeUpdateInterval control.
        /// Used for dashboard gauges.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        private void ribbonSplitButtonGaugeUpdateInterval_Click(object sender, EventArgs e)
        {
            // Zero is the rate labelled Real Time, set when the split button itself is clicked
            // rather than one of its items.
            _dashboardWorkspace.MaxUpdateRate = 0;
            ribbonSplitButtonGaugeUpdateInterval.Text = "Gauge Update Interval (Real Time)";
        }

        /// <summary>
        /// Handles the ChangeCommitted event of the ribbonEditBoxGatewayThrottle control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void ribbonEditBoxGatewayThrottle_ChangeCommitted(object sender, EventArgs e)
        {
            // Ensure the value lies within acceptable range.
            uint val = Config.Instance.CanMessageThrottle;
            uint parsed;
            // TryParse rejects empty, negative, non-numeric and over-range text, so any of these
            // leaves val at the stored throttle.
            if (UInt32.TryParse(ribbonEditBoxGatewayThrottle.Text, out parsed))
            {
                // Values above 1000 are capped, so typing 2500 stores and sends 1000.
                val = parsed;
                if (val < UInt32.MinValue)
                {
                    val = UInt32.MinValue;
                }
                else if (val > 1000)
                {
                    val = 1000;
                }
            }

            // If it's different from what's stored, and we're online, instruct the CAN Switch.   
            if (val != Config.Instance.CanMessageThrottle && _guiBridge != null)
            {
                // Set up the message to send.
                try
                {
                    // The gateway is only told when the value actually changes and a bridge
                    // exists. With no bridge, the new value is still stored below and takes no
                    // effect on the gateway now.
                    _guiBridge.SendBlockingMessage(new ChangeCANMessageFilter(val));
                }
                catch (Exception ex)
                {
                    // A failed send only shows a dialog. The value is still stored afterwards, so
                    // the stored throttle can differ from what the gateway holds.
                    Functions.ShowCommonExceptionDialog(ex, "Change Gateway Throttle");
                }
            }

            // Store it for next time.
            Config.Instance.CanMessageThrottle = val;

            // Prime the box with a valid value, in case they just typed a bad one.
            ribbonEditBoxGatewayThrottle.Text = Config.Instance.CanMessageThrottle.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on the managed path. The finalizer path goes straight to
            // the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
