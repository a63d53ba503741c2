using System;
using FENNORIO.Common;

namespace FENNORIO.Parameters
{
    /// <summary>
    /// delegate type to be used in Parameter change events to caller
    /// </summary>
    public delegate void ParameterCompareStatusEventHandler(object sender, ParameterCompareStatusEventArgs args);

    /// <summary>
    /// To hold event detail along the event to caller in Parameter 
    /// </summary>
    public class ParameterCompareStatusEventArgs : EventArgs
    {
        /// <summary>
        /// Both fields are set once in the constructor and have no setters, so a handler sees the
        /// status exactly as it was when the event was raised.
        /// </summary>
        private CalCompareStatus _compareStatus;
        private bool _fromCompareValueSet;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="compareStatus">new status</param>
        /// <param name="fromCompareValueSet">whether change is due to change in CompareValueSet</param>
        public ParameterCompareStatusEventArgs(CalCompareStatus compareStatus, bool fromCompareValueSet)
        {
            _compareStatus = compareStatus;
            // True when the status changed because the compare value set changed; false for any
            // other cause.
            _fromCompareValueSet = fromCompareValueSet;
        }

        /// <summary>
        /// instance whether change is due to change in CompareValueSet
        /// </summary>
        public bool FromCompareValueSet
        {
            get { return _fromCompareValueSet; }
        }

        /// <summary>
        /// new compare status
        /// </summary>
        public CalCompareStatus CompareStatus
        {
            get { return _compareStatus; }
        }
    }
}
