using System;

namespace FENNORIO.Calibration
{
    /// <summary>
    /// An edit to be undone: the editor, the value before the edit and, for a table, the grid cell.
    /// </summary>
    public class UndoQueueEventArgs : EventArgs
    {
        private CalControlBase _undoControl;
        private decimal _previousValue;
        private int _column;
        private int _row;

        public UndoQueueEventArgs(CalControlBase undoControl, decimal previousValue)
        {
            _undoControl = undoControl;
            _previousValue = previousValue;
        }

        public UndoQueueEventArgs(CalControlBase undoControl, decimal previousValue, int column, int row)
            : this(undoControl, previousValue)
        {
            _column = column;
            _row = row;
        }

        public CalControlBase UndoControl
        {
            get { return _undoControl; }
        }

        public decimal PreviousValue
        {
            get { return _previousValue; }
        }

        public int Column
        {
            get { return _column; }
        }

        public int Row
        {
            get { return _row; }
        }
    }
}
