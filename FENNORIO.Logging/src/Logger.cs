using System; using System.Collections.Generic; using System.Linq; using System.Text; using System.Diagnostics; using System.Timers;using FENNORIO.Common;using FENNORIO.Parameters;using FENNORIO.Messages;using FENNORIO.Interfaces;namespace FENNORIO.Logging { public class Logger : IDataConsumer, IDisposable {
            /// Event that is raised whenever a start trigger condition is met.
            /// The sender will be the parameter trigger that activated the event.
            public event EventHandler StartTriggerTripped;private LogSettings _logSettings;public LogSettings LogSettings {
                get { return _logSettings;}
                set { _logSettings = value;}
            }private Timer _sampleTimer;private DAQData _mostRecentMessage;private LogWriter _logWriter;private bool _isRecording;public bool IsRecording {
                get { return _isRecording;}
            }private bool _startTriggersEnabled;
            /// Are the Start Triggers currently enabled? The start trigger event
            /// is only raised while these are enabled and logging is not running.
            public bool StartTriggersEnabled {
                get { return _startTriggersEnabled;}
                set { _startTriggersEnabled = value;}
            }
            /// Begins logging data using the current LogSettings object.
            public void StartLogging() {
                if(_disposed == false)
                if(_isRecording == false) // Don't start the logging thread multiple times
                if(_logSettings != null) lock(this) {
                    // Generated before the writer is built; StopLogging later stores this name as
                    // the recent file.
                    _logSettings.CreateGeneratedFileName();
                    _logWriter = new LogWriter(_logSettings);
                    // System.Timers raises Elapsed on a pool thread, hence the locks.
                    _sampleTimer = new Timer(_logSettings.SamplePeriod);
                    _sampleTimer.AutoReset = true;
                    _sampleTimer.Elapsed += new ElapsedEventHandler(sampleTimer_Elapsed);
                    _sampleTimer.Start();
                    _isRecording = true;
                }}public void StopLogging() {
                lock(this) {
                    // Captured before the flag is cleared so the recent file is noted only when a
                    // recording was running; a Stop or Dispose with nothing recorded leaves the
                    // registry alone.
                    bool wasRecording = _isRecording;
                    _isRecording = false;
                    // Dropped so a reading from before the stop is never written into the next
                    // session's file.
                    _mostRecentMessage = null;
                    if(_sampleTimer != null) {
                        _sampleTimer.Stop();
                        _sampleTimer = null;
                    }
                    if(_logWriter != null) {
                        _logWriter.Dispose();
                        _logWriter = null;
                    }
                    if(wasRecording) RegistryAccess.SetRecentFile(FileLocations.Logging, _logSettings.GeneratedFileName);
                }}
            /// Keeps the newest data provided for the next sample and checks the start triggers.
            /// This method is defined in <see cref="IDataConsumer">IDataConsumer</see><br/>
            /// This method expects to receive a <see cref="DAQData">DAQData</see> message.
            public void UpdateData(BelderiaMessage message) {
                if(message.Usage == MessageUsage.DAQData) {
                    DAQData data = message as DAQData;
                    if(data != null) {
                        // Only the newest reading of each parameter is kept, so the DAQ lists that
                        // arrive between ticks all reach the next sample.
                        lock(this) {
                            if(_mostRecentMessage == null) _mostRecentMessage = new DAQData();
                            _mostRecentMessage.RemoveAll(p => data.GetParameter(p.ParameterID) != null);
                            _mostRecentMessage.AddRange(data);
                        }
                        if(!_isRecording && _startTriggersEnabled && _logSettings != null) {
                            foreach(ParameterTrigger trigger in _logSettings.StartTriggers) {
                                foreach(MessageParameter param in data) {
                                    if(trigger.Parameter.ParameterID == param.ParameterID) {
                                        // Comparisons are strict, so a value equal to a threshold
                                        // does not trip.
                                        if((trigger.LowEnabled && param.Value < trigger.LowThreshold) || (trigger.HighEnabled && param.Value > trigger.HighThreshold)) {
                                            // Fires on every matching message until logging starts
                                            // or triggers are disabled, so handlers may see
                                            // repeats.
                                            if(StartTriggerTripped != null)StartTriggerTripped(trigger, EventArgs.Empty);
                                        }}}}}}}}
            /// Returns the full list of valid parameters contained in the log manifest.
            /// <returns>A list of ECM parameter objects</returns>
            public List<ECMParameter> GetParameterList() {
                if(_logSettings != null)
                    return _logSettings.Parameters;
                else
                    return new List<ECMParameter>();
            }private void sampleTimer_Elapsed(object sender, ElapsedEventArgs e) {
                // The writer is checked again inside the lock, so a tick that passes the recording
                // check while StopLogging runs writes nothing.
                if(_isRecording) lock(this) {
                    if((_mostRecentMessage != null) && (_logWriter != null)) {
                        _logWriter.AddMessage(_mostRecentMessage);
                        // Cleared after writing so a tick with no new data writes nothing rather
                        // than repeating the last reading.
                        _mostRecentMessage = null;
                    }}}public void Dispose () {
                Dispose (true);
                GC.SuppressFinalize (this);
            }private bool _disposed;private void Dispose (bool disposing) {
                if(!this._disposed) {
                    if(disposing) {
                        StopLogging();
                    }
                }
                _disposed = true;
            }    } }
