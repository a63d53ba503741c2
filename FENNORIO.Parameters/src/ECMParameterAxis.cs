using System;

namespace FENNORIO.Parameters
{
    /// <summary>
    /// To hold the circular buffer axis
    /// </summary>
    public class ECMParameterAxis
    {
        #region Declaration Section

        private string _orientation;
        private string _inputQuantity;
        private string _unit;
        private string _axisPointsRef;
        private decimal[] _axisMarks;
        private ECMEnumerationCollection _axisLabelsEnumCollection;

        #endregion Declaration Section

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="orientation">Orientation</param>
        /// <param name="inputQuantity">Input Qty</param>
        /// <param name="unit">Unit</param>
        /// <param name="axisPointsRef">Axis Point Ref</param>
        /// <param name="axisMarks">Axis Marks</param>
        /// <param name="AxisLabelsEnumCollection">axis labels enumerators</param>
        public ECMParameterAxis(string orientation, string inputQuantity, string unit, string axisPointsRef, decimal[] axisMarks, ECMEnumerationCollection AxisLabelsEnumCollection)
        {
            _orientation = orientation;
            _inputQuantity = inputQuantity;
            _unit = unit;
            _axisPointsRef = axisPointsRef;
            // The array is stored as passed, not copied, so later writes to it by the caller show
            // up through AxisMarks and GetAxisMark.
            _axisMarks = axisMarks;
            // May be null; GetAxisLabel then falls back to the numeric mark text.
            _axisLabelsEnumCollection = AxisLabelsEnumCollection;
        }

        #endregion Constructor

        #region Axis Properties

        /// <summary>
        /// Orientation instance
        /// </summary>
        public string Orientation
        {
            get { return _orientation; }
        }

        /// <summary>
        /// Input Quantity
        /// </summary>
        public string InputQuantity
        {
            get { return _inputQuantity; }
        }

        /// <summary>
        /// Unit
        /// </summary>
        public string Unit
        {
            get { return _unit; }
        }

        /// <summary>
        /// Axis Points Reference
        /// </summary>
        public string AxisPointsRef
        {
            get { return _axisPointsRef; }
        }

        /// <summary>
        /// return the axis marks of the axis
        /// </summary>
        public decimal[] AxisMarks
        {
            get { return _axisMarks; }
        }

        /// <summary>
        /// return the label enumerators of the axis
        /// </summary>
        public ECMEnumerationCollection AxisLabelsEnumCollection
        {
            get { return _axisLabelsEnumCollection; }
        }

        #endregion Axis Properties

        #region Axis Methods

        /// <summary>
        /// get the specific mark corresponding to the index of the axis
        /// </summary>
        /// <param name="index">instance being the index</param>
        /// <returns>value instance</returns>
        public decimal GetAxisMark(int index)
        {
            // Throws IndexOutOfRangeException for an index outside the marks array, and
            // NullReferenceException if the axis was built with null marks.
            return _axisMarks[index];
        }

        /// <summary>
        /// get the enum instance for the axis
        /// </summary>
        /// <param name="index">instance being the index</param>
        /// <returns>value instance</returns>
        public string GetAxisLabel(int index)
        {
            // The mark is read first, so a bad index throws even when a label exists for that
            // index.
            string label = this.GetAxisMark(index).ToString();
            if (_axisLabelsEnumCollection != null)
            {
                // Labels are looked up by mark position, not by mark value: index 2 finds the
                // enumeration whose value is 2, whatever the mark at position 2 holds.
                ECMEnumeration enm = _axisLabelsEnumCollection.GetEnumerationByValue(index);
                // A label with an empty name does not hide the mark; the mark text is kept, for
                // example "1500" for a mark of 1500.
                if (enm != null && !String.IsNullOrEmpty(enm.Name))
                {
                    label = enm.Name;
                }
            }
            return label;
        }

        #endregion Axis Methods
    }
}
