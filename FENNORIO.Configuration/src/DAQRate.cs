using System;
using System.Globalization;
using System.Xml;

namespace FENNORIO.Configuration
{
    /// <summary>
    /// One DAQ list of the ECM, from an A2L/InterfaceInformation/DAQRate node.
    /// </summary>
    public class DAQRate
    {
        public DAQRate(XmlNode node)
        {
            ID = Convert.ToUInt32(node.Attributes["ID"].Value, CultureInfo.InvariantCulture);
            MessageID = node.Attributes["MessageID"].Value;
        }

        public uint ID { get; private set; }

        /// <summary>
        /// The CAN identifier of the list's messages, in hex.
        /// </summary>
        public string MessageID { get; private set; }
    }
}
