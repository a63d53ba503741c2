/*
 * Holds a loaded firmware image: the address-tagged memory blocks, the program address taken from
 * a termination record, and the source path. The block list is created once and is filled in place
 * by FirmwareLoader.
 */
using FENNORIO.Common;
using System.Collections.Generic;

namespace FENNORIO.Firmware
{
    public class FirmwareObject
    {
        private readonly List<MemoryBlock> _memoryBlocks = new List<MemoryBlock>();

        private uint _programAddress;
        private string _sourceLocation;

        public FirmwareObject() { }
        public FirmwareObject(string sourceLocation)
        {
            SourceLocation = sourceLocation;
        }

        public List<MemoryBlock> MemoryBlocks
        {
            get { return _memoryBlocks; }
        }

        public uint ProgramAddress
        {
            get { return _programAddress; }
            set { _programAddress = value; }
        }

        public string SourceLocation
        {
            get { return _sourceLocation; }
            private set { _sourceLocation = value; }
        }
    }
}
