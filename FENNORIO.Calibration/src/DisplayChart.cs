using System.Drawing;
using System.Windows.Forms;
using FENNORIO.Parameters;

namespace FENNORIO.Calibration
{
    /// <summary>
    /// A window showing a curve or map parameter as a chart.
    /// </summary>
    public class DisplayChart : Form
    {
        private ECMParameter _ecmParam;

        public DisplayChart(ECMParameter ecmParam)
        {
            _ecmParam = ecmParam;
            // The chart is bound to this parameter once; the window has no way to show another.
            CalChartDisplay chart = new CalChartDisplay(ecmParam);
            chart.Dock = DockStyle.Fill;
            Controls.Add(chart);
            ClientSize = new Size(520, 420);
            ShowInTaskbar = false;
            Text = ecmParam.Name;
        }

        /// <summary>
        /// The parameter this window was built for; it never changes after construction.
        /// </summary>
        public ECMParameter ECMParam
        {
            get { return _ecmParam; }
        }
    }
}
