using System.Drawing;

namespace FENNORIO.Main.Properties
{
    /// <summary>
    /// The images of the main window read outside its resource file. Their pictures are not in
    /// the tree, so each is a blank placeholder of the size it is shown at.
    /// </summary>
    internal static class Resources
    {
        private static readonly Image _dashboardW_16 = new Bitmap(16, 16);

        internal static Image DashboardW_16
        {
            get { return _dashboardW_16; }
        }
    }
}
