/*
 * Keeps undo records with the newest first and caps their number at MAX_UNDO_ITEMS.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FENNORIO.Calibration
{
    public class CalUndoCollection : System.Collections.CollectionBase
    {
        private const Int32 MAX_UNDO_ITEMS = 100;

        public CalUndoCollection()
        {

        }

        public void Add(CalUndo obj)
        {
            List.Add(obj);
        }

        public void Remove(CalUndo obj)
        {
            List.Remove(obj);
        }

        public void Insert(CalUndo obj)
        {
            List.Insert(0, obj);
            // After inserting at the front, this trims from the end while the count exceeds 100,
            // so the oldest records drop first. For example, the 101st insert removes index 100.
            for (Int32 i = List.Count - 1; i > (MAX_UNDO_ITEMS - 1); i--)
            {
                List.RemoveAt(i);
            }
        }

        public CalUndo Item(Int32 index)
        {
            return (CalUndo)List[index];
        }
    }
}
