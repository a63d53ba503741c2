using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using FENNORIO.Common;
using FENNORIO.Messages;
using FENNORIO.Security;

namespace FENNORIO.Logging
{
    /// <summary>
    /// Writes one recording session as the .log file LogFile reads: the start time, the settings
    /// (encrypted, Base64) and one M element per sample, holding the milliseconds since the start
    /// and one comma-separated field per logged parameter, empty when the sample lacks it.
    /// </summary>
    public class LogWriter : IDisposable
    {
        private readonly LogSettings _settings;
        private readonly Stopwatch _clock = Stopwatch.StartNew();
        private XmlTextWriter _writer;

        public LogWriter(LogSettings settings)
        {
            _settings = settings;
            _writer = new XmlTextWriter(settings.GeneratedFileName, Encoding.UTF8);
            _writer.Formatting = Formatting.Indented;
            _writer.WriteStartElement("LogFile");
            _writer.WriteAttributeString("Time", DateTime.Now.ToString("s", CultureInfo.InvariantCulture));
            _writer.WriteElementString("Configuration", Convert.ToBase64String(Cryptography.Encrypt(settings.Serialize())));
            _writer.WriteStartElement("Messages");
        }

        public void AddMessage(DAQData message)
        {
            StringBuilder fields = new StringBuilder();
            for (int i = 0; i < _settings.Parameters.Count; i++)
            {
                if (i > 0) fields.Append(',');
                MessageParameter parameter = message.GetParameter(_settings.Parameters[i].ParameterID);
                if (parameter != null) fields.Append(parameter.Value.ToString("R", CultureInfo.InvariantCulture));
            }
            _writer.WriteStartElement("M");
            _writer.WriteAttributeString("T", _clock.ElapsedMilliseconds.ToString(CultureInfo.InvariantCulture));
            _writer.WriteString(fields.ToString());
            _writer.WriteEndElement();
        }

        public void Dispose()
        {
            if (_writer != null)
            {
                _writer.WriteEndElement();
                _writer.WriteEndElement();
                _writer.Close();
                _writer = null;
            }
        }
    }
}
