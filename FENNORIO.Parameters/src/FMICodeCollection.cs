/*
 * Stores FMICode items in insertion order and looks one up by scanning for its ID.
 */
using System.Collections;
using System.Collections.Generic;

namespace FENNORIO.Parameters
{
    public class FMICodeCollection : CollectionBase
    {
        public FMICodeCollection()
        {

        }

        public void Add(FMICode code)
        {
            List.Add(code);
        }

        public FMICode GetItemByID(int ID)
        {
            // Returns the first match, so duplicate IDs hide later items; null when none matches.
            foreach (FMICode item in List)
            {
                if (item.ID == ID)
                {
                    return item;
                }
            }
            return null;
        }

        public void Remove(int index)
        {
            // Out-of-range indexes are silently ignored rather than throwing.
            if (index >= 0 && index < Count)
            {
                List.RemoveAt(index);
            }
        }
    }
}
