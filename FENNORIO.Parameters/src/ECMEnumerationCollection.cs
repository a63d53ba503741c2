using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace FENNORIO.Parameters
{
    public class ECMEnumerationCollection : CollectionBase
    {
        public ECMEnumerationCollection()
        {
            //nothing special required at the moment!
        }

        public void Add(ECMEnumeration Enumeration)
        {
            List.Add(Enumeration);
        }

        /// <summary>
        /// An index outside the list is ignored rather than throwing.
        /// </summary>
        public void Remove(int index)
        {
            // Check to see if there is an enumeration at the supplied index.
            if (index >= 0 && index < this.Count)
            {
                // If it exists, remove it from the list.
                List.RemoveAt(index);
            }
        }
        /// <summary>
        /// Returns the first enumeration whose Value matches iValue, or null when none matches or
        /// the scan throws.
        /// </summary>
        public ECMEnumeration GetEnumerationByValue(int iValue)
        {

            try
            {
                foreach (ECMEnumeration CurEnum in List)
                {
                    if (CurEnum.Value == iValue)
                        return CurEnum;
                }
            }
            catch (Exception)
            {
            }
            return null;
        }
        /// <summary>
        /// Any failure to read or cast the element returns null instead of throwing.
        /// </summary>
        public ECMEnumeration Item(int index)
        {
            // The appropriate item is retrieved from the List object and
            // explicitly cast to the ECMEnumeration type, then returned to the 
            // caller.
            try
            {
                return (ECMEnumeration)List[index];
            }
            catch (Exception)
            {
            }
            return null;
        }

    }
}
