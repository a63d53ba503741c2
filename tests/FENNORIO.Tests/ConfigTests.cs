/*
 * Checks the sample ECM definition from decryption and schema validation through to the values
 * Config parses from it: parameter counts, tables and axes, enumerations, and a workspace that
 * stores settings and ECM values and restores them into a newly parsed file. LoadSampleAxm is also
 * used by the other test classes, so the Config singleton starts each of them from the same file.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Parameters;
using FENNORIO.Security;
using Xunit;

namespace FENNORIO.Tests
{
    /// <summary>
    /// The ECM definition as OpenECMSettings loads it: decrypted, validated, parsed into Config.
    /// </summary>
    [Collection("Config")]
    public class ConfigTests
    {
        /// <summary>
        /// The sample ECM file, decrypted and loaded as OpenECMSettings does.
        /// </summary>
        internal static XmlDocument LoadSampleAxm()
        {
            XmlDocument axm = new XmlDocument();
            // With no resolver, the document loads without fetching external resources.
            axm.XmlResolver = null;
            // The file on disk is encrypted; the decrypted bytes are read from a non-writable
            // MemoryStream.
            axm.Load(new MemoryStream(Cryptography.Decrypt(TestData.Path("SampleECM.axm")), false));
            return axm;
        }

        /// <summary>
        /// ParseA2L must raise ParametersChanged exactly once.
        /// </summary>
        [Fact]
        public void SampleAxmLoadsItsParameters()
        {
            XmlDocument axm = LoadSampleAxm();
            string message = null;
            Assert.True(XmlMessage.ValidateAXM(axm, ref message));
            int changed = 0;
            EventHandler onChanged = (s, e) => changed++;
            Config.Instance.ParametersChanged += onChanged;
            Config.Instance.ParseA2L(axm);
            Config.Instance.ParametersChanged -= onChanged;

            Config config = Config.Instance;
            Assert.Equal(1, changed);
            Assert.False(config.IsNull);
            Assert.Equal("SAMPLE-1.0", config.A2LVersion);
            Assert.True(config.IsXCP);
            Assert.Equal(0x7E0u, config.CRO);
            Assert.Equal("7E7", config.GetDAQRate(1).MessageID);
            Assert.Equal(16, config.ECMParamCollection.Count);
            // Parameters 10 to 16 are the calibratable ones.
            Assert.Equal(new long[] { 10, 11, 12, 13, 14, 15, 16 }, config.CalibratableParamsCollection.Keys.ToArray());
            Assert.Equal(6, config.ChartableParamsCollection.Count);
            // The two flags at 0x1004 share one memory address.
            Assert.Equal(config.ECMParamCollection.Count - 1, config.MemoryAddresses.Count);

            // Map 12 is 5 rows by 4 columns with one byte per cell, 20 bytes in all. Its X axis is
            // set by parameter 13, while its Y axis has no configurable parameter.
            ECMParameter map = config.GetParameter(12);
            Assert.Equal(5, map.ArrayData.Rows.Count);
            Assert.Equal(4, map.ArrayData.Columns.Count);
            Assert.Equal(-2.5m, (decimal)map.ArrayData.Rows[4][3]);
            Assert.Equal(20u, map.TotalByteSize);
            Assert.Equal(25m, map.YAxis.GetAxisMark(1));
            ECMParameter speedAxis = config.GetConfigurableAxisParameter(map.XAxis);
            Assert.Equal(13, speedAxis.ParameterID);
            Assert.Equal(6000m, (decimal)speedAxis.ArrayData.Rows[0][3]);
            Assert.Null(config.GetConfigurableAxisParameter(map.YAxis));
            Assert.Equal("Closed loop", config.GetParameter(14).EnumerationCollection.GetEnumerationByValue(1).Name);
            Assert.Equal(800m, config.GetParameter(10).Value);
        }

        /// <summary>
        /// Only validation is checked here: the Config parsed beforehand must still hold its 16
        /// parameters.
        /// </summary>
        [Fact]
        public void AxmWithoutDAQRateIsRejectedAndLeavesTheLoadedECM()
        {
            Config.Instance.ParseA2L(LoadSampleAxm());
            XmlDocument axm = LoadSampleAxm();
            // Removing every DAQRate node makes ValidateAXM fail with a message naming the DAQ
            // List.
            foreach (XmlNode daqRate in axm.SelectNodes("A2L/InterfaceInformation/DAQRate"))
                daqRate.ParentNode.RemoveChild(daqRate);

            string message = null;
            Assert.False(XmlMessage.ValidateAXM(axm, ref message));
            Assert.Contains("DAQ List", message);
            Assert.Equal(16, Config.Instance.ECMParamCollection.Count);
        }

        /// <summary>
        /// Changes the throttle, a scalar and one curve cell, and serializes the settings and the
        /// A2L into one workspace. After a reset and reparse, DeserializeFromWorkspace must bring
        /// the changes back.
        /// </summary>
        [Fact]
        public void WorkspaceKeepsSettingsAndECMValues()
        {
            Config config = Config.Instance;
            config.ParseA2L(LoadSampleAxm());
            config.CanMessageThrottle = 250;
            config.GetParameter(10).Value = 950;
            config.GetParameter(11).ArrayData.Rows[0][2] = 13.5m;
            foreach (ECMParameter parameter in config.ECMParamCollection.Values)
                parameter.UpdateBaseA2L();

            // As AssembleConfigXML puts the parts into one Workspace element.
            XmlDocument workspace = new XmlDocument();
            // The A2L's XML declaration is removed because a declaration may only open a document,
            // not appear inside the Workspace element.
            workspace.LoadXml("<Workspace>" + config.SerializeSettings().InnerXml
                + config.A2LXml.InnerXml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", string.Empty) + "</Workspace>");
            // Resetting and reparsing means the asserted values can only come from the workspace.
            config.CanMessageThrottle = 0;
            config.ParseA2L(LoadSampleAxm());
            config.DeserializeFromWorkspace(workspace);

            Assert.Equal(250u, config.CanMessageThrottle);
            // Config is a singleton shared by every class in the Config collection, so the
            // throttle goes back to 0 before other tests connect with it.
            config.CanMessageThrottle = 0;
            Assert.Equal(950m, config.GetParameter(10).Value);
            Assert.Equal(13.5m, (decimal)config.GetParameter(11).ArrayData.Rows[0][2]);
        }
    }
}
