/*
 * Loads a recorded log from an XML file into a DataTable and can write it back out as CSV. The
 * constructor reads the optional absolute start time, then decodes the Base64 "Configuration"
 * text, decrypts it and deserializes it into LogSettings. Those settings decide the columns, and
 * the "M" message rows are parsed against them. ExportToCSV depends on the fields the constructor
 * fills and writes the table with the parameter names and units from the same settings.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Data;
using System.Globalization;
using FENNORIO.Security;
using FENNORIO.Parameters;

namespace FENNORIO.Logging
{
    public class LogFile
    {
        #region Member Variables
        private string _path;
        /// <summary>
        /// Stays DateTime's default value if the "Time" attribute is missing or fails to parse, and
        /// the CSV header then shows that default.
        /// </summary>
        private DateTime _absoluteTime;
        private LogSettings _logSettings;
        private DataTable _data;
        #endregion

        #region Constructor
        public LogFile(string path)
        {
            _path = path;

            XmlDocument doc = new XmlDocument();
            using (FileStream stream = File.OpenRead(path))
                doc.Load(stream);
            XmlNode logF = doc.SelectSingleNode("LogFile");
            XmlAttribute timeAtt = logF.Attributes["Time"];
            if (timeAtt != null)
            {
                DateTime.TryParse(timeAtt.Value, out _absoluteTime);
            }

            _logSettings = new LogSettings();
            XmlNode configNode = logF.SelectSingleNode("Configuration");
            byte[] output = Convert.FromBase64String(configNode.InnerText);
            _logSettings.Deserialize(Cryptography.Decrypt(output));

            _data = new DataTable();
            _data.Columns.Add("Time", typeof(double));
            // Column 0 is always the time in seconds, and each parameter column after it follows
            // the settings' order, matching the position of the values in each message.
            if (!_logSettings.oldVersion)
            {
                foreach (LogSettings.ECMParameterValues values in _logSettings.ecmParamaterValues)
                {
                    // A parameter ID that appears twice still needs a column of its own, so the
                    // comma positions in messages stay aligned; the duplicate gets an auto-named
                    // column instead.
                    if (!_data.Columns.Contains(values.paramID.ToString()))
                        _data.Columns.Add(values.paramID.ToString(), typeof(double));
                    else
                        _data.Columns.Add(); //adding nameless colum for values that were not polled, probably because of time delay
                }
            }
            else
            {
                foreach (ECMParameter p in _logSettings.Parameters)
                {
                    _data.Columns.Add(p.ParameterID.ToString(), typeof(double));
                }
            }

            // Holds the last non-empty value seen for each column so that gaps can be filled in.
            // Every entry starts at 0, so an empty value before any reading gives 0.
            double[] lastValues;
            if (!_logSettings.oldVersion)
                lastValues = new double[_logSettings.ecmParamaterValues.Count];
            else
                lastValues = new double[_logSettings.Parameters.Count];

            // Read data to DataTable
            XmlNode msgsNode = logF.SelectSingleNode("Messages");
            foreach (XmlNode _node in msgsNode.SelectNodes("M"))
			{
                DataRow row = _data.NewRow();
                // "T" is in milliseconds; for example, T="2500" becomes 2.5 seconds.
                row[0] = Convert.ToDouble(_node.Attributes["T"].Value) / 1000.0;
				string[] values = _node.InnerText.Split(new char[] { ',' });
				int colum = 0;
				foreach(string value in values)
				{
                    // An empty field repeats the column's previous value. For example, "3,4,5"
                    // followed by "1.5,,2" stores 1.5, 4, 2. A message with more values than there
                    // are parameter columns throws when indexing the row or lastValues.
                    if (!string.IsNullOrEmpty(value))
                    {
                        double theDouble = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                        row[colum + 1] = theDouble;
                        lastValues[colum] = theDouble;
                    }
                    else
                        row[colum + 1] = lastValues[colum];
					colum++;
				}
                _data.Rows.Add(row);
            }
        }
        #endregion

        #region Public functions
        public string Path
        {
            get
            {
                return _path;
            }
        }

        public LogSettings LogSettings
        {
            get
            {
                return _logSettings;
            }
        }

        public DataTable Data
        {
            get
            {
                return _data;
            }
        }

        public void ExportToCSV(string exportPath)
		{
            TextWriter textWriter = null;
			try
			{
                textWriter = new StreamWriter(exportPath, false);
				// The first line holds the start time, ECM type and comments, each followed by a
				// comma.
				textWriter.Write(_absoluteTime.ToString() + ",");
                textWriter.Write(_logSettings.ECMType + ",");
                textWriter.WriteLine(_logSettings.Comments + ",");

                StringBuilder namesLine = new StringBuilder();
                StringBuilder unitsLine = new StringBuilder("sec,");
                // Written without a newline, so it becomes the first cell of the names line and
                // lines up over the time column, just as "sec," does in the units line.
                textWriter.Write("PC Timestamp,");

                if (_logSettings.oldVersion)
			    {
                    foreach (ECMParameter p in _logSettings.Parameters)
                    {
                        namesLine.Append(p.Name + ",");
                        unitsLine.Append(p.Unit + ",");
                    }
                }
                else
                {
                    foreach (LogSettings.ECMParameterValues values in _logSettings.ecmParamaterValues)
                    {
                        namesLine.Append(values.paramName + ",");
                        unitsLine.Append(values.paramUnit + ",");
                    }
                }

                textWriter.WriteLine(namesLine.ToString());
                textWriter.WriteLine(unitsLine.ToString());

                // Each row writes every column, including any auto-named duplicate ones, and ends
                // with a trailing comma.
                foreach (DataRow row in _data.Rows)
                {
                    foreach (DataColumn colum in _data.Columns)
                    {
                        textWriter.Write(row[colum].ToString() + ",");
                    }
                    textWriter.WriteLine();
                }
           }
			finally
			{
				// Runs even if writing throws, so the file handle is released.
				if(textWriter!=null)
				{
					textWriter.Flush();
					textWriter.Close();
				}
			}
		}
        #endregion
    }
}
