// Stand-in for the ECM behind the gateway box, which can't be had here. Its memory keeps what is
// written; the calibration segment has a reference page (0, flash) and a working page (1, RAM),
// and every other address has one copy. It locks calibration writes and flash programming until
// it is sent the key it holds; behind the K-line box it holds no lock, and it answers StopDaq
// before it is connected. DAQ lists send the bytes at the addresses set in them while the ECM
// runs; the ECM changes none of them by itself. Each command answers a return code: Ok or one of
// the others below.
using System;
using System.Collections.Generic;
using System.Threading;

namespace CanGateway
{
    public sealed class Ecm
    {
        public const byte Ok = 0, NotConnected = 1, AccessLocked = 2, KeyRefused = 3, OutOfRange = 4;
        public const byte LockCalibration = 0x01, LockFlash = 0x40;
        public const uint CalibrationStart = 0x2000, CalibrationLength = 0x1000;
        /// <summary>ODTs in each static DAQ list; list n's first PID is n * OdtsPerList.</summary>
        public const byte OdtsPerList = 16;

        private const int ChunkSize = 0x1000;
        /// <summary>Milliseconds between the samples of a DAQ list.</summary>
        private const int DaqPeriod = 100;
        private readonly Dictionary<uint, byte[]>[] _pages = { new Dictionary<uint, byte[]>(), new Dictionary<uint, byte[]>() };
        private readonly Dictionary<uint, SortedDictionary<long, uint[]>> _daqLists = new Dictionary<uint, SortedDictionary<long, uint[]>>();
        private readonly Dictionary<uint, int[]> _runningLists = new Dictionary<uint, int[]>();
        private readonly Timer _timer;
        private bool _connected;
        private byte _locked = LockCalibration | LockFlash;
        private byte _ecuPage = 1, _toolPage = 1;
        private uint _mta;
        /// <summary>The unlock key, held in the ECM.</summary>
        private readonly byte[] _key = { 0x4B, 0x17, 0xD2, 0x68 };

        internal Ecm()
        {
            _timer = new Timer(Tick, null, DaqPeriod, DaqPeriod);
        }

        /// <summary>Raised on the ECM's own thread with the packets of one DAQ list.</summary>
        public event Action<IList<byte[]>> DaqPackets;

        public bool Connected
        {
            get { return _connected; }
        }

        public byte Connect()
        {
            lock (this)
            {
                _connected = true;
                return Ok;
            }
        }

        /// <summary>Stops and clears the DAQ lists and locks the ECM again (behind the CAN box).</summary>
        public byte Disconnect()
        {
            lock (this)
            {
                _connected = false;
                _daqLists.Clear();
                _runningLists.Clear();
                _locked = (byte)(KLine ? 0 : LockCalibration | LockFlash);
                return Ok;
            }
        }

        /// <summary>The bits of the mask that are locked; 0 when none is.</summary>
        public byte GetLockStatus(byte mask, out byte locked)
        {
            lock (this)
            {
                locked = mask;
                if (!_connected)
                    return NotConnected;
                locked = (byte)(_locked & mask);
                return Ok;
            }
        }

        public byte Unlock(byte[] key)
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                bool match = key != null && key.Length == _key.Length;
                for (int i = 0; match && i < key.Length; i++)
                    match = key[i] == _key[i];
                if (match)
                    _locked = 0;
                return (match ? Ok : KeyRefused);
            }
        }

        /// <summary>Reads from the page the tool works on.</summary>
        public byte Upload(uint address, uint length, out byte[] data)
        {
            lock (this)
            {
                data = null;
                if (!_connected)
                    return NotConnected;
                data = new byte[length];
                for (uint i = 0; i < length; i++)
                    data[i] = Read(address + i, _toolPage);
                return Ok;
            }
        }

        /// <summary>Writes to the page the tool works on; the calibration segment only when unlocked.</summary>
        public byte Download(uint address, byte[] data)
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                for (uint i = 0; i < data.Length; i++)
                {
                    if (InCalibration(address + i) && (_locked & LockCalibration) != 0)
                        return AccessLocked;
                }
                for (uint i = 0; i < data.Length; i++)
                    Write(address + i, _toolPage, data[i]);
                return Ok;
            }
        }

        /// <summary>Mode bit 0 selects the page the ECM runs on, bit 1 the page the tool works on.</summary>
        public byte SetCalPage(byte mode, byte segment, byte page)
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                if (segment != 0 || page > 1)
                    return OutOfRange;
                if ((mode & 1) != 0)
                    _ecuPage = page;
                if ((mode & 2) != 0)
                    _toolPage = page;
                return Ok;
            }
        }

        public byte GetCalPage(byte mode, byte segment, out byte page)
        {
            lock (this)
            {
                page = 0;
                if (!_connected)
                    return NotConnected;
                page = ((mode & 1) != 0) ? _ecuPage : _toolPage;
                return (segment == 0) ? Ok : OutOfRange;
            }
        }

        public byte CopyCalPage(byte sourceSegment, byte sourcePage, byte destinationSegment, byte destinationPage)
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                if (sourceSegment != 0 || destinationSegment != 0 || sourcePage > 1 || destinationPage > 1)
                    return OutOfRange;
                for (uint i = 0; i < CalibrationLength; i++)
                    Write(CalibrationStart + i, destinationPage, Read(CalibrationStart + i, sourcePage));
                return Ok;
            }
        }

        public byte SetMta(uint address)
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                _mta = address;
                return Ok;
            }
        }

        /// <summary>Erases length bytes of flash (the reference page) from the MTA.</summary>
        public byte ProgramClear(uint length)
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                if ((_locked & LockFlash) != 0)
                    return AccessLocked;
                for (uint i = 0; i < length; i++)
                    Write(_mta + i, 0, 0xFF);
                return Ok;
            }
        }

        /// <summary>Writes flash (the reference page) at the MTA and moves the MTA past the data.</summary>
        public byte Program(byte[] data)
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                if ((_locked & LockFlash) != 0)
                    return AccessLocked;
                foreach (byte b in data)
                    Write(_mta++, 0, b);
                return Ok;
            }
        }

        /// <summary>The ECM restarts: the working page is loaded again from flash.</summary>
        public byte ProgramReset()
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                for (uint i = 0; i < CalibrationLength; i++)
                    Write(CalibrationStart + i, 1, Read(CalibrationStart + i, 0));
                return Ok;
            }
        }

        public byte FreeDaq()
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                _daqLists.Clear();
                _runningLists.Clear();
                return Ok;
            }
        }

        public byte SetDaqElement(uint list, uint odt, uint element, uint address, byte length)
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                SortedDictionary<long, uint[]> elements;
                if (!_daqLists.TryGetValue(list, out elements))
                    _daqLists[list] = elements = new SortedDictionary<long, uint[]>();
                elements[((long)odt << 32) | element] = new uint[] { address, length };
                return Ok;
            }
        }

        /// <summary>
        /// Sends ODTs 0..lastOdt of the list: with a 1-byte key one packet per ODT, [PID, bytes of
        /// its elements], else one packet per element, [element, ODT, list low, list high, bytes].
        /// </summary>
        public byte StartDaq(uint list, int lastOdt, int keyLength)
        {
            lock (this)
            {
                if (!_connected)
                    return NotConnected;
                if (!_daqLists.ContainsKey(list))
                    return OutOfRange;
                _runningLists[list] = new int[] { lastOdt, keyLength };
                return Ok;
            }
        }

        public byte StopDaq(uint list)
        {
            lock (this)
            {
                if (!_connected && !KLine)
                    return NotConnected;
                _runningLists.Remove(list);
                return Ok;
            }
        }

        internal void SetDaqInterval(int milliseconds)
        {
            _timer.Change(DaqPeriod, Math.Max(milliseconds, DaqPeriod));
        }

        private void Tick(object state)
        {
            List<List<byte[]>> batches = new List<List<byte[]>>();
            lock (this)
            {
                if (!_connected)
                    return;
                foreach (KeyValuePair<uint, int[]> running in _runningLists)
                {
                    List<byte[]> packets = new List<byte[]>();
                    List<byte> packet = null;
                    foreach (KeyValuePair<long, uint[]> element in _daqLists[running.Key])
                    {
                        long odt = element.Key >> 32;
                        if (odt > running.Value[0])
                            break;
                        if (running.Value[1] != 1 || packet == null || packet[0] != (byte)(running.Key * OdtsPerList + odt))
                        {
                            if (packet != null)
                                packets.Add(packet.ToArray());
                            packet = (running.Value[1] != 1)
                                ? new List<byte> { (byte)element.Key, (byte)odt, (byte)running.Key, (byte)(running.Key >> 8) }
                                : new List<byte> { (byte)(running.Key * OdtsPerList + odt) };
                        }
                        for (uint i = 0; i < element.Value[1]; i++)
                            packet.Add(Read(element.Value[0] + i, _ecuPage));
                    }
                    if (packet != null)
                        packets.Add(packet.ToArray());
                    batches.Add(packets);
                }
            }
            Action<IList<byte[]>> handler = DaqPackets;
            foreach (List<byte[]> packets in batches)
            {
                if (handler != null && packets.Count > 0)
                    handler(packets);
            }
        }

        private static bool KLine
        {
            get { return GatewayBox.HardwareVersion == 2; }
        }

        private static bool InCalibration(uint address)
        {
            return address >= CalibrationStart && address - CalibrationStart < CalibrationLength;
        }

        private byte[] Chunk(uint address, byte page, bool create)
        {
            Dictionary<uint, byte[]> memory = _pages[InCalibration(address) ? page : 0];
            byte[] chunk;
            if (!memory.TryGetValue(address / ChunkSize, out chunk) && create)
            {
                memory[address / ChunkSize] = chunk = new byte[ChunkSize];
                for (int i = 0; i < ChunkSize; i++)
                    chunk[i] = 0xFF;
            }
            return chunk;
        }

        private byte Read(uint address, byte page)
        {
            byte[] chunk = Chunk(address, page, false);
            return (chunk == null) ? (byte)0xFF : chunk[address % ChunkSize];
        }

        private void Write(uint address, byte page, byte value)
        {
            Chunk(address, page, true)[address % ChunkSize] = value;
        }
    }
}
