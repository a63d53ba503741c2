using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace FENNORIO.Parameters
{
    public class BitMaskedParameterCollection : CollectionBase
    {
        public BitMaskedParameterCollection()
        {
            //nothing special required at the moment!
        }

        public void Add(BitMaskedParameter param)
        {
            List.Add(param);
        }

        /// <summary>
        /// An index outside the list is ignored rather than throwing.
        /// </summary>
        public void Remove(int index)
        {
            // Check to see if there is a parameter at the supplied index.
            if (index >= 0 && index < this.Count)
            {
                // If it exists, remove it from the list.
                List.RemoveAt(index);
            }
        }

        /// <summary>
        /// Any failure, such as an index out of range, returns null instead of throwing.
        /// </summary>
        public BitMaskedParameter Item(int index)
        {
            // The appropriate item is retrieved from the List object and
            // explicitly cast to the BitMaskedParameter type, then returned to the 
            // caller.
            try
            {
                return (BitMaskedParameter)List[index];
            }
            catch (Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry at Param's memory address, or appends a new one for it, so
        /// addresses added only through here are never duplicated.
        /// </summary>
        public BitMaskedParameter AddParameter(ECMParameter Param)
        {
            bool found = false;

            BitMaskedParameter curString = null;

            foreach (BitMaskedParameter CurBit in List)
            {
                if (CurBit.Address == Param.MemoryAddress)
                {
                    curString = CurBit;
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                curString = new BitMaskedParameter(Param.MemoryAddress);
                this.List.Add(curString);
            }

            return curString;
        }

    }
}
