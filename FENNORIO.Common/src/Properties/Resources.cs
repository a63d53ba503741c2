using System.Drawing;

namespace FENNORIO.Common.Properties
{
    /// <summary>
    /// The images of this part. Their pictures are not in the tree, so each is a blank placeholder
    /// of the size it is shown at.
    /// </summary>
    internal static class Resources
    {
        private static readonly Image _expanderDown = new Bitmap(17, 17);
        private static readonly Image _expanderUp = new Bitmap(17, 17);

        internal static Image ExpanderDown
        {
            get { return _expanderDown; }
        }

        internal static Image ExpanderUp
        {
            get { return _expanderUp; }
        }
    }
}
