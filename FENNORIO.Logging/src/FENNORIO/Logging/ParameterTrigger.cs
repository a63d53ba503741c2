using FENNORIO.Parameters;

namespace FENNORIO.Logging
{
    /// <summary>
    /// A start trigger: recording starts when the parameter falls below LowThreshold (if
    /// LowEnabled) or exceeds HighThreshold (if HighEnabled).
    /// </summary>
    public class ParameterTrigger
    {
        public ParameterTrigger(ECMParameter parameter, bool lowEnabled, double lowThreshold, bool highEnabled, double highThreshold)
        {
            Parameter = parameter;
            LowEnabled = lowEnabled;
            LowThreshold = lowThreshold;
            HighEnabled = highEnabled;
            HighThreshold = highThreshold;
        }

        public ECMParameter Parameter { get; private set; }
        public bool LowEnabled { get; private set; }
        public double LowThreshold { get; private set; }
        public bool HighEnabled { get; private set; }
        public double HighThreshold { get; private set; }

        /// <summary>True when the trigger has a parameter and at least one threshold to watch.</summary>
        public static bool IsTrackable(ParameterTrigger trigger)
        {
            return trigger != null && trigger.Parameter != null && (trigger.LowEnabled || trigger.HighEnabled);
        }
    }
}
