/*
 * Holds one undo record for a calibration control: the control, the value it had before a change,
 * and the table row and column that the change touched. The constructor fills these fields from
 * the undo-queue event arguments. IsTableValue is not set there, so it stays false unless it is
 * assigned through its property.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1List;

namespace FENNORIO.Calibration
{
    public class CalUndo
    {
		#region Fields 
		private CalControlBase _calControl;
        private Decimal _value;
        private Boolean _isTableValue;
        private Int32 _tableCol;
        private Int32 _tableRow;
		#endregion Fields 

        /// <summary>
        /// Stores the event's previous value, so the record keeps it after the control's value
        /// changes.
        /// </summary>
        public CalUndo(UndoQueueEventArgs args)
        {
            _calControl = args.UndoControl;
            _value      = args.PreviousValue;
            _tableRow   = args.Row;
            _tableCol   = args.Column;
        }

		#region Properties 
		public CalControlBase CalControl
		{
			get
			{
				return _calControl;
			}
			set
			{
				_calControl = value;
			}
		}

		public Decimal Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		public Boolean IsTableValue
		{
			get
			{
				return _isTableValue;
			}
			set
			{
				_isTableValue = value;
			}
		}

		public Int32 TableColumn
		{
			get
			{
				return _tableCol;
			}
			set
			{
				_tableCol = value;
			}
		}

		public Int32 TableRow
		{
			get
			{
				return _tableRow;
			}
			set
			{
				_tableRow = value;
			}
		}
		#endregion Properties 

		#region Public Methods 
		public void Undo()
        {
            if (IsTableValue)
            {
            }
            else
            {
            }
        }
		#endregion Public Methods 
    }
}
