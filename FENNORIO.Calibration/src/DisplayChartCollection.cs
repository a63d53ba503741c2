/*
 * A typed list of DisplayChart items built on CollectionBase, which adds and removes charts and
 * fetches them by index.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace FENNORIO.Calibration
{
    public class DisplayChartCollection : System.Collections.CollectionBase
    {
        public DisplayChartCollection()
        {
        }

        public void Add(DisplayChart frm)
        {
            List.Add(frm);
        }

        public void Remove(DisplayChart frm)
        {
            List.Remove(frm);
        }

        /// <summary>
        /// An index outside 0 to Count-1 throws from the inner list.
        /// </summary>
        public DisplayChart Item(int index)
        {
            return (DisplayChart)List[index];
        }
    }
}
