/*
 * Checks conversion between raw ECM bytes and engineering values on parameters of the sample file:
 * signed scalars in both byte orders, bit-masked flags sharing one address, a table filled row by
 * row with its modified-cell mask, and a curve compared against saved calibration values. Each
 * test starts from a freshly parsed sample file in the shared Config.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Parameters;
using Xunit;

namespace FENNORIO.Tests
{
    /// <summary>
    /// Raw bytes to engineering values and back, on the parameters of the sample ECM file.
    /// </summary>
    [Collection("Config")]
    public class ECMParameterTests
    {
        /// <summary>
        /// The Config singleton; the constructor reparses the sample so that values set by one test
        /// do not carry into the next.
        /// </summary>
        private readonly Config _config = Config.Instance;

        public ECMParameterTests()
        {
            _config.ParseA2L(ConfigTests.LoadSampleAxm());
        }

        [Fact]
        public void RawBytesConvertToEngineeringValueAndBackThroughTheFormula()
        {
            // SparkAdvance: signed, low byte first, X*0.1.
            ECMParameter spark = _config.GetParameter(6);
            // Low byte first: 0xFF9C is -100 signed, and times 0.1 gives -10. Values set from ECM
            // bytes leave UserModifiedValue false.
            spark.SetDataValue(new byte[] { 0x9C, 0xFF });
            Assert.Equal(-10m, spark.Value);
            Assert.False(spark.UserModifiedValue);
            spark.Value = 12.3m;
            // 12.3 / 0.1 = 123 = 0x7B, written low byte first.
            Assert.Equal(new byte[] { 0x7B, 0x00 }, spark.AsWriteableMessageParameter().RawBytes);
            Assert.Equal(12.3, spark.GetEngineeringValue(new byte[] { 0x7B, 0x00 }), 9);

            // IdleSpeedTarget: high byte first, X*0.5.
            ECMParameter idle = _config.GetParameter(10);
            idle.Value = 800m;
            MessageParameter written = idle.AsWriteableMessageParameter();
            // 800 / 0.5 = 1600 = 0x0640, written high byte first.
            Assert.Equal(new byte[] { 0x06, 0x40 }, written.RawBytes);
            Assert.Equal(0x2000u, written.MemoryAddress);
            Assert.Equal(2u, idle.AsReadableMessageParameter().MemoryLength);
        }

        /// <summary>
        /// Fan and lamp share address 0x1004: storing 0x02 there makes the lamp 1 and the fan 0,
        /// and the lamp raises ValueChanged once.
        /// </summary>
        [Fact]
        public void BitMaskedFlagsFollowTheirSharedAddressAndKeepTheOtherBits()
        {
            ECMParameter fan = _config.GetParameter(4);
            ECMParameter lamp = _config.GetParameter(5);
            List<ECMParameter> changed = new List<ECMParameter>();
            lamp.ValueChanged += (s, e) => changed.Add((ECMParameter)s);

            // As GUICommBridge.UpdateData stores the DAQ bytes of an address.
            _config.MemoryAddresses[0x1004].Value = new byte[] { 0x02 };
            Assert.Equal(0m, fan.Value);
            Assert.Equal(1m, lamp.Value);
            Assert.Equal(new[] { lamp }, changed);
            // As a DAQ item the flag reads the whole address 0x1004, at DAQ rate 1.
            Assert.Equal(0x1004u, fan.AsDAQParameter().MemoryAddress);
            Assert.Equal(1u, fan.AsDAQParameter().DAQRateID);

            // RevLimiterEnable is bit 7; clearing it keeps the bit read beside it.
            ECMParameter limiter = _config.GetParameter(15);
            limiter.SetDataValue(new byte[] { 0x81 });
            // 0x81 has bit 7 set; clearing it writes 0x01, which keeps bit 0.
            Assert.Equal(1m, limiter.Value);
            limiter.Value = 0m;
            Assert.Equal(new byte[] { 0x01 }, limiter.AsWriteableMessageParameter().RawBytes);
        }

        [Fact]
        public void TableBytesFillTheMapRowByRowAndOnlyModifiedCellsAreMarked()
        {
            ECMParameter map = _config.GetParameter(12);
            byte[] raw = new byte[20];
            for (int i = 0; i < raw.Length; i++)
                raw[i] = (byte)(i * 3);
            raw[19] = 0xF6; // -10 raw, signed

            map.SetDataValue(raw);
            // Four columns per row, one byte per cell, X*0.5: Rows[0][2] is byte 2 (6 raw, 3),
            // Rows[1][0] is byte 4 (12 raw, 6), and Rows[4][3] is byte 19 (-10 raw, -5).
            Assert.Equal(3m, (decimal)map.ArrayData.Rows[0][2]);
            Assert.Equal(6m, (decimal)map.ArrayData.Rows[1][0]);
            Assert.Equal(-5m, (decimal)map.ArrayData.Rows[4][3]);
            // Converting back gives the original bytes.
            Assert.Equal(raw, map.AsWriteableMessageParameter().RawBytes);

            // Marks row 1, column 2. The flag array is indexed the other way round, and in the
            // byte mask the cell is byte 6 (1 * 4 + 2), the only byte set.
            map.SetUserModifiedTableValueFlag(1, 2);
            Assert.True(map.UserModifiedTableFlagValues[2, 1]);
            bool[] mask = map.AsWriteableMessageParameter(true).RawBytesMask;
            Assert.Equal(new[] { 6 }, Enumerable.Range(0, mask.Length).Where(i => mask[i]));
            // Clearing removes the cell flag and also clears the parameter's UserModifiedValue.
            map.ClearUserModifiedTableValueFlags();
            Assert.False(map.UserModifiedValue);
            Assert.False(map.UserModifiedTableFlagValues[2, 1]);
        }

        [Fact]
        public void ComparedTableCountsDifferentCellsAndReportsWhenTheyMatchAgain()
        {
            ECMParameter curve = _config.GetParameter(11);
            List<ParameterCompareStatusEventArgs> reports = new List<ParameterCompareStatusEventArgs>();
            curve.CompareStatusChanged += (s, e) => reports.Add(e);
            XmlDocument cal = new XmlDocument();
            cal.LoadXml("<Parameter ID=\"11\"><ArrayValue XIndex=\"0\" YIndex=\"0\">40</ArrayValue><ArrayValue XIndex=\"1\" YIndex=\"0\">26</ArrayValue>"
                + "<ArrayValue XIndex=\"2\" YIndex=\"0\">12.5</ArrayValue><ArrayValue XIndex=\"3\" YIndex=\"0\">2</ArrayValue><ArrayValue XIndex=\"4\" YIndex=\"0\">0</ArrayValue></Parameter>");

            // Only the value at index 1 differs, 25 held against 26 compared, so the count is 1.
            curve.SetArrayComparedValue(cal.DocumentElement);
            Assert.Equal(1, curve.ArrayDifferenceCount);
            decimal current = 0, compared = 0;
            Assert.Equal(CalCompareStatus.Different, curve.GetArrayItemCompareStatus(0, 1, ref current, ref compared));
            Assert.Equal(25m, current);
            Assert.Equal(26m, compared);

            // A grid edit: the tree is told the parameter is the same again.
            curve.ArrayData.Rows[0][1] = 26m;
            // Setting the grid cell to 26 brings the count to 0 and raises a second
            // CompareStatusChanged, Same, marked as not coming from a compare value set.
            Assert.Equal(0, curve.ArrayDifferenceCount);
            Assert.Equal(CalCompareStatus.Same, curve.CompareStatus);
            Assert.Equal(new[] { CalCompareStatus.Different, CalCompareStatus.Same }, reports.ConvertAll(r => r.CompareStatus).ToArray());
            Assert.Equal(new[] { true, false }, reports.ConvertAll(r => r.FromCompareValueSet).ToArray());
        }
    }
}
