using System;
using System.Globalization;

namespace FENNORIO.Common
{
    /// <summary>
    /// One value carried by a message: the id of its ECM parameter, the memory it occupies and
    /// its raw bytes. MemoryLength is the length of RawBytes.
    /// </summary>
    [Serializable()]
    public class MessageParameter
    {
        public MessageParameter(long id, uint memAddress)
            : this(id, new byte[0], memAddress)
        {
        }

        public MessageParameter(long id, uint memAddress, uint length)
            : this(id, new byte[length], memAddress)
        {
        }

        public MessageParameter(long id, byte[] rawBytes, uint memAddress)
        {
            _parameterID = id;
            _rawBytes = rawBytes;
            _memoryAddress = memAddress;
        }

        public long ParameterID
        {
            get { return _parameterID; }
        }

        public uint MemoryAddress
        {
            get { return _memoryAddress; }
        }

        public uint MemoryLength
        {
            get { return (uint)_rawBytes.Length; }
        }

        public byte[] RawBytes
        {
            get { return _rawBytes; }
            set { _rawBytes = value ?? new byte[0]; }
        }

        /// <summary>
        /// One flag per raw byte; only flagged bytes are written. Null writes every byte.
        /// </summary>
        public bool[] RawBytesMask
        {
            get { return _rawBytesMask; }
            set { _rawBytesMask = value; }
        }

        /// <summary>
        /// The engineering value of RawBytes, set by the receiver.
        /// </summary>
        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public static int CompareParametersByMemoryAddress(MessageParameter x, MessageParameter y)
        {
            return x.MemoryAddress.CompareTo(y.MemoryAddress);
        }

        public string Serialize()
        {
            return String.Format(CultureInfo.InvariantCulture, "<Parameter ID=\"{0}\" Address=\"{1}\" Data=\"{2}\" Value=\"{3}\" />",
                _parameterID, _memoryAddress, BitConverter.ToString(_rawBytes).Replace("-", ""), _value);
        }

        private readonly long _parameterID;
        private readonly uint _memoryAddress;
        private byte[] _rawBytes;
        private bool[] _rawBytesMask;
        private double _value;
    }
}
