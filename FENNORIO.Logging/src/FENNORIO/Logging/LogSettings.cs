using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using FENNORIO.Configuration;
using FENNORIO.Parameters;
using FENNORIO.Security;

namespace FENNORIO.Logging
{
    /// <summary>
    /// What to log and how: the parameters, the sample period, the duration and repeats, the file
    /// and the start triggers. Saved encrypted as a .lsg file and carried, encrypted, in the
    /// Configuration element of every .log file.
    /// </summary>
    public class LogSettings : ICloneable
    {
        /// <summary>
        /// The ID, name and unit a log was written with, one per data column of the log, so a
        /// log can be read without the ECM file it was made with.
        /// </summary>
        public struct ECMParameterValues
        {
            public string paramID;
            public string paramName;
            public string paramUnit;
        }

        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        private List<ECMParameter> _parameters = new List<ECMParameter>();
        private List<ParameterTrigger> _startTriggers = new List<ParameterTrigger>();

        /// <summary>The channels read from a log, in column order (empty for settings made here).</summary>
        public List<ECMParameterValues> ecmParamaterValues = new List<ECMParameterValues>();

        /// <summary>True when the settings were read from the old form that held bare parameter IDs.</summary>
        public bool oldVersion;

        public LogSettings()
        {
            SamplePeriod = 6;
            MaxDuration = 5;
            RepeatTimes = 2;
        }

        public List<ECMParameter> Parameters
        {
            get { return _parameters; }
            set { _parameters = value ?? new List<ECMParameter>(); }
        }

        public List<ParameterTrigger> StartTriggers
        {
            get { return _startTriggers; }
            set { _startTriggers = value ?? new List<ParameterTrigger>(); }
        }

        /// <summary>Milliseconds between samples.</summary>
        public int SamplePeriod { get; set; }
        public bool MaxDurationEnabled { get; set; }
        /// <summary>Seconds one recording session lasts when MaxDurationEnabled.</summary>
        public int MaxDuration { get; set; }
        public bool RepeatEnabled { get; set; }
        public int RepeatTimes { get; set; }
        /// <summary>Sessions recorded so far in a repeated recording.</summary>
        public int RepeatedCount { get; set; }
        public string FileName { get; set; }
        public string ECMType { get; set; }
        public string Comments { get; set; }
        public string GeneratedFileName { get; private set; }

        public bool IsRecordable()
        {
            return _parameters.Count > 0 && !String.IsNullOrEmpty(FileName) && SamplePeriod > 0;
        }

        /// <summary>
        /// Names this session's file after FileName with the start time, e.g. "run.log" gives
        /// "run_20240131_142501.log", so repeated sessions never overwrite each other.
        /// </summary>
        public void CreateGeneratedFileName()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(FileName));
            string name = Path.GetFileNameWithoutExtension(FileName) + DateTime.Now.ToString("_yyyyMMdd_HHmmss", Invariant);
            string extension = Path.HasExtension(FileName) ? Path.GetExtension(FileName) : ".log";
            GeneratedFileName = Path.Combine(folder, name + extension);
            for (int i = 2; File.Exists(GeneratedFileName); i++)
            {
                GeneratedFileName = Path.Combine(folder, name + "_" + i + extension);
            }
        }

        public object Clone()
        {
            LogSettings clone = (LogSettings)MemberwiseClone();
            clone._parameters = new List<ECMParameter>(_parameters);
            clone._startTriggers = new List<ParameterTrigger>(_startTriggers);
            clone.ecmParamaterValues = new List<ECMParameterValues>(ecmParamaterValues);
            return clone;
        }

        public void Open(string path)
        {
            Deserialize(Cryptography.Decrypt(path));
        }

        public void Save(string path)
        {
            File.WriteAllBytes(path, Cryptography.Encrypt(Serialize()));
        }

        public byte[] Serialize()
        {
            MemoryStream stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
            writer.WriteStartElement("LogSettings");
            writer.WriteAttributeString("SamplePeriod", SamplePeriod.ToString(Invariant));
            writer.WriteAttributeString("MaxDurationEnabled", MaxDurationEnabled.ToString());
            writer.WriteAttributeString("MaxDuration", MaxDuration.ToString(Invariant));
            writer.WriteAttributeString("RepeatEnabled", RepeatEnabled.ToString());
            writer.WriteAttributeString("RepeatTimes", RepeatTimes.ToString(Invariant));
            writer.WriteAttributeString("FileName", FileName ?? String.Empty);
            writer.WriteAttributeString("ECMType", ECMType ?? String.Empty);
            writer.WriteAttributeString("Comments", Comments ?? String.Empty);

            writer.WriteStartElement("Parameters");
            foreach (ECMParameter parameter in _parameters)
            {
                writer.WriteStartElement("Parameter");
                writer.WriteAttributeString("ID", parameter.ParameterID.ToString(Invariant));
                writer.WriteAttributeString("Name", parameter.Name);
                writer.WriteAttributeString("Unit", parameter.Unit ?? String.Empty);
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteStartElement("StartTriggers");
            foreach (ParameterTrigger trigger in _startTriggers)
            {
                writer.WriteStartElement("Trigger");
                writer.WriteAttributeString("ID", trigger.Parameter.ParameterID.ToString(Invariant));
                writer.WriteAttributeString("LowEnabled", trigger.LowEnabled.ToString());
                writer.WriteAttributeString("LowThreshold", trigger.LowThreshold.ToString("R", Invariant));
                writer.WriteAttributeString("HighEnabled", trigger.HighEnabled.ToString());
                writer.WriteAttributeString("HighThreshold", trigger.HighThreshold.ToString("R", Invariant));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();

            writer.WriteEndElement();
            writer.Flush();
            byte[] result = stream.ToArray();
            writer.Close();
            return result;
        }

        /// <summary>
        /// Reads what Serialize wrote. Parameters and triggers are joined to the ECM file loaded
        /// now; ecmParamaterValues keeps every logged channel, known or not. A Parameter element
        /// without attributes is the old form holding only the ID.
        /// </summary>
        public void Deserialize(byte[] xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(new MemoryStream(xml, false));
            XmlElement root = (XmlElement)doc.SelectSingleNode("LogSettings");

            SamplePeriod = Convert.ToInt32(root.GetAttribute("SamplePeriod"), Invariant);
            MaxDurationEnabled = Convert.ToBoolean(root.GetAttribute("MaxDurationEnabled"));
            MaxDuration = Convert.ToInt32(root.GetAttribute("MaxDuration"), Invariant);
            RepeatEnabled = Convert.ToBoolean(root.GetAttribute("RepeatEnabled"));
            RepeatTimes = Convert.ToInt32(root.GetAttribute("RepeatTimes"), Invariant);
            FileName = root.GetAttribute("FileName");
            ECMType = root.GetAttribute("ECMType");
            Comments = root.GetAttribute("Comments");

            _parameters = new List<ECMParameter>();
            ecmParamaterValues = new List<ECMParameterValues>();
            oldVersion = false;
            foreach (XmlElement node in root.SelectNodes("Parameters/Parameter"))
            {
                string id = node.HasAttributes ? node.GetAttribute("ID") : node.InnerText;
                oldVersion = !node.HasAttributes;
                if (!oldVersion)
                {
                    ECMParameterValues values = new ECMParameterValues();
                    values.paramID = id;
                    values.paramName = node.GetAttribute("Name");
                    values.paramUnit = node.GetAttribute("Unit");
                    ecmParamaterValues.Add(values);
                }
                ECMParameter parameter = Config.Instance.GetParameter(Convert.ToInt64(id, Invariant));
                if (parameter != null)
                {
                    _parameters.Add(parameter);
                }
            }

            _startTriggers = new List<ParameterTrigger>();
            foreach (XmlElement node in root.SelectNodes("StartTriggers/Trigger"))
            {
                ECMParameter parameter = Config.Instance.GetParameter(Convert.ToInt64(node.GetAttribute("ID"), Invariant));
                if (parameter != null)
                {
                    _startTriggers.Add(new ParameterTrigger(parameter,
                        Convert.ToBoolean(node.GetAttribute("LowEnabled")), Convert.ToDouble(node.GetAttribute("LowThreshold"), Invariant),
                        Convert.ToBoolean(node.GetAttribute("HighEnabled")), Convert.ToDouble(node.GetAttribute("HighThreshold"), Invariant)));
                }
            }
        }
    }
}
