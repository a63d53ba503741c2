/*
 * A DataTable that can hold back ColumnChanged events during a batch of edits; EndBatchUpdate
 * commits the edits, raises one ColumnChanged and then AfterBatchUpdate.
 */
using System;
using System.Data;

namespace FENNORIO.Data
{
    public class TCDataTable : DataTable
    {
        public TCDataTable()
        {
        }

        bool _SuspendColumnChangeEvent = false;

        public event EventHandler AfterBatchUpdate;
        protected virtual void OnAfterBatchUpdate(EventArgs e)
        {
            if (AfterBatchUpdate != null)
                this.AfterBatchUpdate(this, e);
        }

        public void BeginBatchUpdate()
        {
            _SuspendColumnChangeEvent = true;
        }

        public void EndBatchUpdate()
        {
            _SuspendColumnChangeEvent = false;
            // Commits every row edit made during the batch.
            AcceptChanges();

            // The guard avoids index errors on an empty table; one event stands in for all
            // held-back ones.
            if (Rows.Count > 0 && Columns.Count > 0)
                OnColumnChanged(new DataColumnChangeEventArgs(Rows[0], Columns[0], Rows[0][0]));

            OnAfterBatchUpdate(EventArgs.Empty);
        }

        protected override void OnColumnChanged(DataColumnChangeEventArgs e)
        {
            // Only ColumnChanged is held back.
            if (!_SuspendColumnChangeEvent)
                base.OnColumnChanged(e);
        }
    }
}
