/*
 * Runs online jobs end to end through a GUICommBridge over a GatewayCommBridge: calibration write
 * and read-back, DAQ streaming into a registered consumer, unlock with a wrong and a right key,
 * DAQ after an unlock with a paired VIN, and firmware flashing from S-record files. The
 * constructor parses the sample ECM file, sets the user's calibration key and connects with the
 * CRO and throttle from Config, so every test starts on a connected bridge. Dispose clears the
 * static consumer registry and shuts the bridge down. Writes and flashing are preceded by
 * MakeSureECMIsUnlocked, and TestConsumer collects DAQ bytes on the bridge's thread while waking
 * the test thread that waits on them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using CanGateway;
using FENNORIO.Common;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Firmware;
using FENNORIO.Interfaces;
using FENNORIO.Messages;
using FENNORIO.Parameters;
using Xunit;

namespace FENNORIO.Tests
{
    /// <summary>
    /// Online jobs behind the licence check: each test connects to the gateway stand-in as
    /// StartCommunication does, with the sample ECM file loaded as OpenECMSettings loads it.
    /// </summary>
    [Collection("Config")]
    public class CommunicationTests : IDisposable
    {
        /// <summary>The key the ECM stand-in holds.</summary>
        private static readonly byte[] EcmKey = { 0x4B, 0x17, 0xD2, 0x68 };

        /// <summary>
        /// Created and connected per test by the constructor; every message in the tests goes
        /// through it.
        /// </summary>
        private readonly GUICommBridge _bridge;

        public CommunicationTests()
        {
            Config.Instance.ParseA2L(ConfigTests.LoadSampleAxm());
            Config.Instance.CalibrationKeyByUser = EcmKey;

            _bridge = new GUICommBridge(new GatewayCommBridge());
            // Sent blocking, so the connection is in place before any test sends its own messages.
            _bridge.SendBlockingMessage(new ConnectMessage(Config.Instance.CRO, Config.Instance.CanMessageThrottle));
        }

        public void Dispose()
        {
            // The consumer registry is static; clearing it stops one test's consumer from
            // receiving data during the next.
            Consumer.ClearDataConsumers();
            _bridge.Shutdown();
        }

        /// <summary>
        /// Writes the largest allowed value of a scalar calibration, overwrites it locally, and
        /// reads it back. It checks both the value and that the Progress events add up to the
        /// transmit size.
        /// </summary>
        [Fact]
        public void WrittenCalibrationValueIsReadBack()
        {
            // A null ArrayData picks the first calibratable parameter that holds a single value
            // rather than a table.
            ECMParameter parameter = Config.Instance.CalibratableParamsCollection.Values.First(p => p.ArrayData == null);
            decimal written = parameter.MaxValue;
            parameter.Value = written;
            WriteCalibrationMessage write = new WriteCalibrationMessage();
            write.AddParameter(parameter.AsWriteableMessageParameter());
            uint total = write.TransmitSize(), progress = 0;
            // Each Progress event adds its byte count; for the whole write the sum must equal
            // TransmitSize.
            write.Progress += bytes => progress += bytes;
            _bridge.MakeSureECMIsUnlocked(LockType.Calibration);
            _bridge.SendBlockingMessage(write);

            // Changed locally to the minimum, so only a successful read can bring the written
            // maximum back.
            parameter.Value = parameter.MinValue;
            ReadCalibrationMessage read = new ReadCalibrationMessage();
            read.AddParameter(parameter.AsReadableMessageParameter());
            _bridge.SendBlockingMessage(read);

            Assert.Equal(written, parameter.Value);
            Assert.Equal(total, progress);
        }

        [Fact]
        public void DAQValuesOfTwoMeasurementsReachARegisteredConsumer()
        {
            // Two parameters that are neither calibratable nor fault codes, so they are
            // measurements delivered by DAQ.
            TestConsumer consumer = new TestConsumer(Config.Instance.ECMParamCollection.Values.Where(p =>
                !Config.Instance.CalibratableParamsCollection.ContainsKey(p.ParameterID) && !Config.Instance.FaultCodesCollection.ContainsKey(p.ParameterID)).Take(2).ToList());
            Consumer.RegisterDataConsumer(consumer);
            // When the bridge raises InitializeDAQ, the handler sends that setup message without
            // blocking.
            _bridge.InitializeDAQ += message => _bridge.SendMessage(message);
            _bridge.StartECMSession();

            // Each measurement arrives and follows what the ECM's sensors write into its memory.
            consumer.WaitForTwoSamplesEach();
            // Writes 0x42 into every byte of each parameter's memory in the ECM behind the gateway
            // box.
            foreach (ECMParameter parameter in consumer.Parameters)
                GatewayBox.Instance.Ecm.Download(parameter.MemoryAddress, Enumerable.Repeat((byte)0x42, (int)parameter.TotalByteSize).ToArray());
            consumer.Clear();
            foreach (List<byte[]> samples in consumer.WaitForTwoSamplesEach())
            {
                // Samples arriving after Clear may still carry earlier bytes, so only each
                // parameter's latest sample must be all 0x42.
                Assert.All(samples[samples.Count - 1], b => Assert.Equal(0x42, b));
            }
        }

        /// <summary>
        /// Each key byte is bit-inverted, so every byte differs from the ECM's key. The unlock must
        /// throw ECMLocked, then succeed with the right key, after which GetLockStatus for the
        /// calibration lock reports NotLocked.
        /// </summary>
        [Fact]
        public void UnlockRefusesAWrongKeyAndTakesTheRightOne()
        {
            Config.Instance.CalibrationKeyByUser = EcmKey.Select(b => (byte)~b).ToArray();

            CommunicationException refused = Assert.Throws<CommunicationException>(() => _bridge.MakeSureECMIsUnlocked(LockType.Calibration));
            Assert.Equal(CommunicationExceptionTypes.ECMLocked, refused.ExceptionType);

            Config.Instance.CalibrationKeyByUser = EcmKey;
            _bridge.MakeSureECMIsUnlocked(LockType.Calibration);
            GetLockStatusMessage status = new GetLockStatusMessage();
            // The lock type is passed as the only data byte of a parameter with ID -1.
            status.AddParameter(new MessageParameter(-1, new byte[] { (byte)LockType.Calibration }, 0U));
            _bridge.SendBlockingMessage(status);
            Assert.Equal(LockStatus.NotLocked, ((ILockStatusResponse)status.Response).ProtectionStatus);
        }

        [Fact]
        public void DAQRunsOnAfterAnUnlockThatChecksTheVINPairing()
        {
            // The ECM holds its VIN and the gateway has it stored as the paired one.
            byte[] vin = Encoding.ASCII.GetBytes("1FENNORIOTEST0001");
            // Reparses the sample with ECMVINAddress set to F000, the address the 17-byte VIN is
            // then written to.
            Config.Instance.ParseA2L(WithAttribute("ECMVINAddress", "F000"));
            WriteCalibrationMessage writeVIN = new WriteCalibrationMessage();
            writeVIN.AddParameter(new MessageParameter(0, vin, 0xF000));
            _bridge.SendBlockingMessage(writeVIN);
            PersistentWriteMessage pair = new PersistentWriteMessage();
            // The stored pairing is the 17 VIN bytes padded with 15 bytes of 0xFF, 32 bytes in
            // all, written to the ECMVINLicenses entry.
            pair.AddParameter(new MessageParameter(Config.Instance.ECMVINLicenses, vin.Concat(Enumerable.Repeat((byte)0xFF, 15)).ToArray(), 0U));
            _bridge.SendBlockingMessage(pair);
            TestConsumer consumer = new TestConsumer(Config.Instance.ECMParamCollection.Values.Where(p =>
                !Config.Instance.CalibratableParamsCollection.ContainsKey(p.ParameterID) && !Config.Instance.FaultCodesCollection.ContainsKey(p.ParameterID)).Take(1).ToList());
            Consumer.RegisterDataConsumer(consumer);
            _bridge.InitializeDAQ += message => _bridge.SendMessage(message);
            _bridge.StartECMSession();
            // DAQ is flowing before the unlock.
            consumer.WaitForTwoSamplesEach();

            // The unlock must not stop DAQ: after clearing, two fresh samples per parameter still
            // have to arrive.
            _bridge.MakeSureECMIsUnlocked(LockType.Calibration);
            consumer.Clear();
            consumer.WaitForTwoSamplesEach();
        }

        /// <summary>
        /// Builds two adjacent S2 records and an S8 record, loads them with FirmwareLoader, flashes
        /// the consolidated block after unlocking and reads the six bytes back. It then merges a
        /// calibration file through the private ParseSRECFile.
        /// </summary>
        [Fact]
        public void FirmwareFileIsFlashedIntoTheECMMemory()
        {
            // Two S2 records that touch, as FirmwareLoader reads them, then sent as FlashFirmware
            // sends the consolidated blocks.
            string path = Path.ChangeExtension(Path.GetTempFileName(), ".ptp");
            // 0xC04000 holds 4 bytes, so the record at 0xC04004 starts exactly where the first one
            // ends and Consolidate joins them.
            File.WriteAllLines(path, new[] { SRecord("S2", 0xC04000, 0x11, 0x22, 0x33, 0x44), SRecord("S2", 0xC04004, 0x55, 0x66), SRecord("S8", 0xC04000) });
            FirmwareObject firmware = FirmwareLoader.OpenFirmwareFromFile(path);
            File.Delete(path);
            FlashFirmwareMessage flash = new FlashFirmwareMessage();
            foreach (MemoryBlock block in MemoryBlock.Consolidate(firmware.MemoryBlocks))
                flash.AddParameter(block.AsWriteableMessageParameter());
            _bridge.MakeSureECMIsUnlocked(LockType.Calibration);
            _bridge.SendBlockingMessage(flash);

            UploadMessage read = new UploadMessage();
            read.AddParameter(new MessageParameter(0, 0xC04000, 6));
            _bridge.SendBlockingMessage(read);
            // The two records were sent as one flash parameter.
            Assert.Single(flash);
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66 }, read[0].RawBytes);

            // A calibration file merged in, as the Merging Files choice does, replaces the record
            // at its address; both files start with an S0 header.
            string calibration = Path.ChangeExtension(Path.GetTempFileName(), ".ptp");
            // The same firmware records are written again, now after an S0 header line; the
            // calibration file carries one record at 0xC04004.
            File.WriteAllLines(path, new[] { "S005000048446E", SRecord("S2", 0xC04000, 0x11, 0x22, 0x33, 0x44), SRecord("S2", 0xC04004, 0x55, 0x66), SRecord("S8", 0xC04000) });
            File.WriteAllLines(calibration, new[] { "S005000048446E", SRecord("S2", 0xC04004, 0x77, 0x88), SRecord("S8", 0xC04000) });
            // ParseSRECFile is private and static and takes the firmware path, then the
            // calibration path.
            firmware = (FirmwareObject)typeof(FirmwareLoader).GetMethod("ParseSRECFile", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { path, calibration });
            File.Delete(path);
            File.Delete(calibration);
            // The calibration's 0x77 0x88 replace 0x55 0x66 at 0xC04004, and the blocks still
            // consolidate into one.
            Assert.Equal(new byte[] { 0x11, 0x22, 0x33, 0x44, 0x77, 0x88 }, MemoryBlock.Consolidate(firmware.MemoryBlocks).Single().Data);
        }

        /// <summary>
        /// Builds an S-record line after the type: a count byte (data length + 4, covering three
        /// address bytes and the checksum), a 24-bit address high byte first, the data, and the
        /// one's complement of the low byte of the sum of those bytes, all as uppercase hex. For
        /// example, SRecord("S2", 0xC04004, 0x55, 0x66) sums 06+C0+40+04+55+66 = 0x1C5; the
        /// inverted low byte is 0x3A, giving S206C0400455663A.
        /// </summary>
        internal static string SRecord(string type, uint address, params byte[] data)
        {
            List<byte> bytes = new List<byte> { (byte)(data.Length + 4), (byte)(address >> 16), (byte)(address >> 8), (byte)address };
            bytes.AddRange(data);
            bytes.Add((byte)~bytes.Sum(b => b));
            return type + string.Concat(bytes.Select(b => b.ToString("X2")));
        }

        private static XmlDocument WithAttribute(string name, string value)
        {
            // Clones the loaded document so the attribute change does not alter the A2L that
            // Config holds.
            XmlDocument axm = (XmlDocument)Config.Instance.A2LXml.Clone();
            ((XmlElement)axm.SelectSingleNode("A2L/InterfaceInformation")).SetAttribute(name, value);
            return axm;
        }

        /// <summary>
        /// Collects the raw bytes DAQ delivers, per parameter ID. UpdateData runs on the bridge's
        /// thread while the test waits in WaitForTwoSamplesEach, and both sides lock and signal on
        /// _samples.
        /// </summary>
        private class TestConsumer : IDataConsumer
        {
            /// <summary>
            /// One list per parameter ID, holding the raw bytes of each sample in arrival order.
            /// </summary>
            private readonly Dictionary<long, List<byte[]>> _samples = new Dictionary<long, List<byte[]>>();

            public TestConsumer(List<ECMParameter> parameters)
            {
                Parameters = parameters;
            }

            public List<ECMParameter> Parameters { get; private set; }

            public List<ECMParameter> GetParameterList()
            {
                return Parameters;
            }

            public void UpdateData(BelderiaMessage message)
            {
                lock (_samples)
                {
                    foreach (MessageParameter parameter in message)
                    {
                        if (!_samples.ContainsKey(parameter.ParameterID))
                            _samples[parameter.ParameterID] = new List<byte[]>();
                        _samples[parameter.ParameterID].Add(parameter.RawBytes);
                    }
                    // Wakes any thread waiting in WaitForTwoSamplesEach so it checks the counts
                    // again.
                    Monitor.PulseAll(_samples);
                }
            }

            public void Clear()
            {
                lock (_samples)
                    _samples.Clear();
            }

            /// <summary>
            /// Monitor.Wait releases the lock while waiting; each wait may last up to 5 seconds,
            /// and a timeout fails the test. The returned lists are copies, so samples added later
            /// do not change them.
            /// </summary>
            public List<List<byte[]>> WaitForTwoSamplesEach()
            {
                lock (_samples)
                {
                    while (Parameters.Any(p => !_samples.ContainsKey(p.ParameterID) || _samples[p.ParameterID].Count < 2))
                        Assert.True(Monitor.Wait(_samples, 5000), "no DAQ data");
                    return Parameters.Select(p => _samples[p.ParameterID].ToList()).ToList();
                }
            }
        }
    }
}
