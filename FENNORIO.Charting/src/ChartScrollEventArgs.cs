/*
 * Event data holding one scroll position, set in the constructor and exposed read-only, for
 * handlers of type ChartScrollEventHandler.
 */
using System;

namespace FENNORIO.Charting
{
    public class ChartScrollEventArgs : EventArgs
    {
        double _scrollPosition;

        public ChartScrollEventArgs(double scrollPosition)
        {
            _scrollPosition = scrollPosition;
        }

        public double ScrollPosition
        {
            get { return _scrollPosition; }
        }
    }
}
