/*
 * Carries a marker event's type, the marker array and, optionally, one marker index. The
 * three-argument constructor chains to the two-argument one and then records the index.
 */
using System;

namespace FENNORIO.StripChart
{
    #region Public Events
    public class MarkerEventArgs : EventArgs
    {
        private MarkerEventType _eventType;
        /// <summary>
        /// Stays -1 when the two-argument constructor builds the object; only the three-argument
        /// constructor sets it.
        /// </summary>
        private int _markerIndex = -1;
        private int[] _markers;

        public MarkerEventArgs(MarkerEventType eventType, int[] markers)
        {
            _eventType = eventType;
            _markers = markers;
        }

        public MarkerEventArgs(MarkerEventType eventType, int markerIndex, int[] markers)
            : this(eventType, markers)
        {
            _markerIndex = markerIndex;
        }

        public MarkerEventType EventType
        {
            get { return _eventType; }
        }
        
        public int MarkerIndex
        {
            get { return _markerIndex; }
        }
        
        public int[] Markers
        {
            get { return _markers; }
        }
     }
    #endregion
}
