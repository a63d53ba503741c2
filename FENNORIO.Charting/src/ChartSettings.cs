/*
 * Holds the state of one chart view and round-trips it through XML: the selected parameters with
 * their ID, name and unit, the x-axis parameter, the chart mode, the scroll position, the zoom
 * level and the marker positions. Save serializes the settings to XML bytes, encrypts them with
 * Cryptography.Encrypt and writes the result to a file. Open passes the filename to
 * Cryptography.Decrypt and hands the returned bytes to Deserialize. Deserialize replaces both
 * parameter lists, resolving IDs through Config.Instance.GetParameter. It falls back to defaults
 * when an optional scalar element is missing or empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using FENNORIO.Configuration;
using FENNORIO.Logging;
using FENNORIO.Parameters;
using FENNORIO.Security;

namespace FENNORIO.Charting
{
    /// <summary>
    /// This class is used to store chart settings
    /// </summary>
    public class ChartSettings
    {
        #region class members

        /// <summary>
        /// Set only by Deserialize. It is false when a SelectedParameter element has attributes and
        /// true when the element holds only an ID as text. With several elements the last one read
        /// decides, and with none the value is left unchanged.
        /// </summary>
        private bool _oldVersion;

        /// <summary>
        /// Gets or sets the OldVersion
        /// </summary>
        public bool OldVersion
        {
            get { return _oldVersion; }
            set { _oldVersion = value; }
        }

        private string _logFilePath;

        /// <summary>
        /// Gets or sets the LogFilePath
        /// </summary>
        public string LogFilePath
        {
            get { return _logFilePath; }
            set { _logFilePath = value; }
        }

        /// <summary>
        /// Each entry keeps ID, name and unit as strings. Serialize writes the selected parameters
        /// from this list, not from SelectedParameters.
        /// </summary>
        private List<LogSettings.ECMParameterValues> _selectedParameterValues = new List<LogSettings.ECMParameterValues>();

        /// <summary>
        /// Gets and Sets the selected parameter
        /// </summary>
        public List<LogSettings.ECMParameterValues> SelectedParameterValues
        {
            get { return _selectedParameterValues; }
            set { _selectedParameterValues = value; }
        }




        /// <summary>
        /// Neither Serialize nor Deserialize touches this field; the x-axis is stored only through
        /// XAxisParameter.
        /// </summary>
        private LogSettings.ECMParameterValues _xAxisParameterValues;

        /// <summary>
        /// Gets and Sets the x-Axis parameter
        /// </summary>
        public LogSettings.ECMParameterValues XAxisParameterValues
        {
            get { return _xAxisParameterValues; }
            set { _xAxisParameterValues = value; }
        }

        /// <summary>
        /// Rebuilt by Deserialize from Config lookups, which skip IDs that Config does not know. It
        /// can therefore be shorter than SelectedParameterValues.
        /// </summary>
        private List<ECMParameter> _selectedParameters = new List<ECMParameter>();

        /// <summary>
        /// Gets and Sets selected Parameters
        /// </summary>
        public List<ECMParameter> SelectedParameters
        {
            get { return _selectedParameters; }
            set { _selectedParameters = value; }
        }

        private ECMParameter _xAxisParameter;

        /// <summary>
        /// Gets and Sets x-Axis Parameter
        /// </summary>
        public ECMParameter XAxisParameter
        {
            get { return _xAxisParameter; }
            set { _xAxisParameter = value; }
        }

        private ChartMode _activeChartMode;

        /// <summary>
        /// Gets and Sets Chart Mode
        /// </summary>
        public ChartMode ActiveChartMode
        {
            get { return _activeChartMode; }
            set { _activeChartMode = value; }
        }

        private double _activeScrollPosition;

        /// <summary>
        /// Gets and Sets Active ScrollPosition
        /// </summary>
        public double ActiveScrollPosition
        {
            get { return _activeScrollPosition; }
            set { _activeScrollPosition = value; }
        }

        /// <summary>
        /// Same value Deserialize falls back to when the ActiveZoomLevel element is missing or
        /// empty.
        /// </summary>
        private ZoomLevel _activeZoomLevel = ZoomLevel.x1;

        /// <summary>
        /// Gets and Sets Active ZoomLevel
        /// </summary>
        public ZoomLevel ActiveZoomLevel
        {
            get { return _activeZoomLevel; }
            set { _activeZoomLevel = value; }
        }

        /// <summary>
        /// Null means no markers. Serialize then writes an empty Markers element, and Deserialize
        /// turns an element with no Marker children back into null, so an empty array also reloads
        /// as null.
        /// </summary>
        private int[] _markers;

        /// <summary>
        /// Gets and Sets Markers
        /// </summary>
        public int[] Markers
        {
            get { return _markers; }
            set { _markers = value; }
        }
        #endregion

        #region public methods
        /// <summary>
        /// Saves the current setting to a file
        /// </summary>
        /// <param name="filename"></param>
        public void Save(string filename)
        {
            // Encryption runs before the file is opened, so if it throws, no existing file is
            // truncated. Open relies on Cryptography.Decrypt reversing this step.
            byte[] encrypted = Cryptography.Encrypt(Serialize());

            // FileMode.Create overwrites any existing file at this path.
            FileStream stream = new FileStream(filename, FileMode.Create, FileAccess.Write);
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(encrypted);
            writer.Close();
            stream.Close();
        }

        /// <summary>
        /// writes all settings to a byte array, which will be used
        /// </summary>
        /// <returns></returns>
        public byte[] Serialize()
        {
            MemoryStream stream = new MemoryStream();

            // No WriteStartDocument call is made, so the output has no XML declaration and starts
            // directly with the root element.
            XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
            writer.WriteStartElement("ChartSettings");
            
            writer.WriteStartElement("SelectedParameters");

            foreach (LogSettings.ECMParameterValues paramvalue in this.SelectedParameterValues)
            {
                writer.WriteStartElement("SelectedParameter");
                writer.WriteAttributeString("ID", paramvalue.paramID);
                writer.WriteAttributeString("Name", paramvalue.paramName);
                writer.WriteAttributeString("Unit", paramvalue.paramUnit);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();

            writer.WriteStartElement("XAxisParameter");
            // A null x-axis produces an empty element, which Deserialize reads back as null.
            if (XAxisParameter != null)
            {
                writer.WriteString(XAxisParameter.ParameterID.ToString());
            }
            writer.WriteEndElement();

            writer.WriteStartElement("ActiveChartMode");
            // The enum is written by name so Enum.Parse in Deserialize can read it back.
            writer.WriteString(ActiveChartMode.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("ActiveScrollPosition");
            writer.WriteString(ActiveScrollPosition.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("ActiveZoomLevel");
            writer.WriteString(ActiveZoomLevel.ToString());
            writer.WriteEndElement();

            writer.WriteStartElement("Markers");
            if (Markers != null)
            {
                foreach (int marker in Markers)
                {
                    writer.WriteStartElement("Marker");
                    writer.WriteString(marker.ToString());
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
            // Flushing moves buffered output into the MemoryStream before ToArray. Without it the
            // array could lack the closing tags.
            writer.Flush();
            byte[] result = stream.ToArray();
            writer.Close();
            stream.Close();
            return result;
        }

        /// <summary>
        /// Opens the settings from specified filename
        /// </summary>
        /// <param name="filename"></param>
        public void Open(string filename)
        {
            this.Deserialize(Cryptography.Decrypt(filename));
        }

        /// <summary>
        /// Opens the settings from stream
        /// </summary>
        /// <param name="stream"></param>
        public void Deserialize(byte[] stream)
        {
            MemoryStream memstream = new MemoryStream(stream, false);

            XmlDocument settingsDoc = new XmlDocument();
            // With no resolver, external resources referenced by the document, such as DTDs or
            // entities, are not fetched while loading.
            settingsDoc.XmlResolver = null;
            settingsDoc.Load(memstream);
            memstream.Close();

            // The root must be ChartSettings and must contain a SelectedParameters element.
            // Otherwise SelectSingleNode returns null and the following dereference throws.
            XmlNode rootNode = settingsDoc.SelectSingleNode("ChartSettings");

            XmlNode selectedParameters = rootNode.SelectSingleNode("SelectedParameters");

            // Both lists are replaced rather than appended to, so settings from an earlier load do
            // not carry over.
            SelectedParameters = new List<ECMParameter>();
            SelectedParameterValues = new List<LogSettings.ECMParameterValues>();
            foreach (XmlNode selectedParameterNode in selectedParameters.SelectNodes("SelectedParameter"))
            {
                // An element with any attributes is read in the current format and must carry all
                // three of ID, Name and Unit. A missing one yields a null attribute, and reading
                // its Value throws.
                if(selectedParameterNode.Attributes.Count >= 1)
                {
                    OldVersion = false;
                    string paramID = selectedParameterNode.Attributes["ID"].Value;
                    string paramName = selectedParameterNode.Attributes["Name"].Value;
                    string paramUnit = selectedParameterNode.Attributes["Unit"].Value;

                    if (paramName != null)
                    {
                        LogSettings.ECMParameterValues newValue = new LogSettings.ECMParameterValues();
                        newValue.paramID = paramID;
                        newValue.paramName = paramName;
                        newValue.paramUnit = paramUnit;
                        
                        SelectedParameterValues.Add(newValue);
                    }
                    // A non-numeric ID makes Convert.ToInt64 throw. An unknown ID is only skipped
                    // here, yet it stays in SelectedParameterValues. For example, with IDs 5 and 9
                    // where Config knows only 5, SelectedParameterValues gets two entries and
                    // SelectedParameters gets one.
                    ECMParameter param = Config.Instance.GetParameter(Convert.ToInt64(paramID));
                    if (param != null)
                    {
                        SelectedParameters.Add(param);
                    }
                } 
                else
                {
                    // Older files store only the ID as element text, e.g. a SelectedParameter
                    // element containing 42. No SelectedParameterValues entry is created for
                    // these.
                    OldVersion = true;
                    // for backward compatibility
                    ECMParameter param = Config.Instance.GetParameter(Convert.ToInt64(selectedParameterNode.InnerText));
                    if (param != null)
                    {
                        SelectedParameters.Add(param);
                    }
                }
            }

            XmlNode xAxisNode = rootNode.SelectSingleNode("XAxisParameter");
            // A missing or empty element clears the x-axis instead of keeping the previous value.
            if (xAxisNode != null && !string.IsNullOrEmpty(xAxisNode.InnerText))
            {
                XAxisParameter = Config.Instance.GetParameter(Convert.ToInt64(xAxisNode.InnerText));
            }
            else
            {
                XAxisParameter = null;
            }

            XmlNode chartmode = rootNode.SelectSingleNode("ActiveChartMode");
            if (chartmode != null && !string.IsNullOrEmpty(chartmode.InnerText))
            {
                // Enum.Parse is case-sensitive here and throws ArgumentException for a name that
                // is not a ChartMode member. It also accepts a numeric string.
                ActiveChartMode = (ChartMode)Enum.Parse(typeof(ChartMode), chartmode.InnerText);
            }
            else
            {
                // Single is the fallback mode when nothing was stored.
                ActiveChartMode = ChartMode.Single;
            }

            XmlNode activeScrollPosition = rootNode.SelectSingleNode("ActiveScrollPosition");
            if (activeScrollPosition != null && !string.IsNullOrEmpty(activeScrollPosition.InnerText))
            {
                ActiveScrollPosition = Convert.ToDouble(activeScrollPosition.InnerText);
            }
            else
            {
                ActiveScrollPosition = 0.0;
            }

            XmlNode activeZoomLevel = rootNode.SelectSingleNode("ActiveZoomLevel");
            if (activeZoomLevel != null && !string.IsNullOrEmpty(activeZoomLevel.InnerText))
            {
                ActiveZoomLevel = (ZoomLevel)Enum.Parse(typeof(ZoomLevel), activeZoomLevel.InnerText);
            }
            else
            {
                ActiveZoomLevel = ZoomLevel.x1;
            }

            XmlNode markerNode = rootNode.SelectSingleNode("Markers");
            // Unlike the scalar elements, Markers is required. If it is absent, markerNode is null
            // and this call throws.
            XmlNodeList markerList = markerNode.SelectNodes("Marker");
            if (markerList.Count > 0)
            {
                Markers = new int[markerList.Count];
                for (int i = 0; i < markerList.Count; i++)
                {
                    // Each marker must be an integer in Int32 range, or Convert.ToInt32 throws.
                    Markers[i] = Convert.ToInt32(markerList[i].InnerText);
                }
            }
            else
            {
                Markers = null;
            }
        }
        #endregion
    }
}
