using System;
using System.Collections.Generic;
using System.Linq;

namespace FENNORIO.Common
{
    /// <summary>
    /// A run of bytes at a memory address, as read from firmware or built from parameters.
    /// </summary>
    public class MemoryBlock
    {
        public MemoryBlock(uint address, byte[] data)
        {
            _address = address;
            _data = data;
        }

        public uint Address
        {
            get { return _address; }
        }

        public byte[] Data
        {
            get { return _data; }
        }

        /// <summary>
        /// Merges blocks that touch or overlap into one block per region, in address order. Where
        /// blocks overlap, the later one in the list wins.
        /// </summary>
        public static List<MemoryBlock> Consolidate(List<MemoryBlock> blocks)
        {
            List<MemoryBlock> sorted = blocks.OrderBy(block => block._address).ToList();
            List<MemoryBlock> result = new List<MemoryBlock>();
            int start = 0;
            ulong end = 0;
            for (int i = 0; i < sorted.Count; i++)
            {
                if (i > start && sorted[i]._address > end)
                {
                    result.Add(Merge(sorted.GetRange(start, i - start)));
                    start = i;
                }
                end = Math.Max(end, (ulong)sorted[i]._address + (ulong)sorted[i]._data.Length);
            }
            if (start < sorted.Count)
                result.Add(Merge(sorted.GetRange(start, sorted.Count - start)));
            return result;
        }

        /// <summary>
        /// One block spanning all the parameters, filled with their raw bytes; bytes between them
        /// are 0xFF (erased). Null when no parameter is given.
        /// </summary>
        public static MemoryBlock BuildSingle(List<MessageParameter> parameters)
        {
            if (parameters == null || parameters.Count == 0)
                return null;
            List<MemoryBlock> blocks = new List<MemoryBlock>();
            foreach (MessageParameter parameter in parameters)
                blocks.Add(new MemoryBlock(parameter.MemoryAddress, parameter.RawBytes));
            return Merge(blocks);
        }

        /// <summary>
        /// A parameter whose RawBytes is this block's Data itself, so later changes to Data go
        /// with it.
        /// </summary>
        public MessageParameter AsWriteableMessageParameter()
        {
            return new MessageParameter(_address, _data, _address);
        }

        private static ulong EndOf(List<MemoryBlock> blocks, int start, int end)
        {
            ulong result = 0;
            for (int i = start; i < end; i++)
                result = Math.Max(result, (ulong)blocks[i]._address + (ulong)blocks[i]._data.Length);
            return result;
        }

        private static MemoryBlock Merge(List<MemoryBlock> blocks)
        {
            uint address = UInt32.MaxValue;
            foreach (MemoryBlock block in blocks)
                address = Math.Min(address, block._address);
            byte[] data = new byte[EndOf(blocks, 0, blocks.Count) - address];
            for (int i = 0; i < data.Length; i++)
                data[i] = 0xFF;
            foreach (MemoryBlock block in blocks)
                Array.Copy(block._data, 0, data, block._address - address, block._data.Length);
            return new MemoryBlock(address, data);
        }

        private readonly uint _address;
        private readonly byte[] _data;
    }
}
