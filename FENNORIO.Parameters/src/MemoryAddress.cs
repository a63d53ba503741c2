/*
 * Holds a byte array for one address and raises ValueChanged only when a differing value is
 * assigned.
 */
using System;
using System.Linq;
using FENNORIO.Data;
using FENNORIO.Common;
using FENNORIO.Parameters;
using FENNORIO.ExpressionEvaluation;

namespace FENNORIO.Parameters
{
    public class MemoryAddress
    {
        public event EventHandler ValueChanged;
        public uint Address { get; private set; }

        public MemoryAddress(uint address, byte[] value)
        {
            Address = address;
            // Assigned directly, so construction raises no event and may store null.
            this._Value = value;
        }
                        
        /// <summary>
        /// A byte array to hold the value of the memory address.
        /// </summary>
        byte[] _Value;
        public byte[] Value
        {
            get { return _Value; }
            set
            {
                // Null is ignored; equal content, such as {1,2} replacing {1,2}, keeps the old
                // array and raises nothing.
                if (value != null)
                    if (Value == null || !Value.SequenceEqual(value))
                    {
                        _Value = value;
                        OnValueChanged();
                    }
            }
        }


        /// <summary>
        /// Handlers run synchronously inside the Value setter, after the new array is stored.
        /// </summary>
        protected virtual void OnValueChanged()
        {
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }
    }

}
