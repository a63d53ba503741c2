using System;

namespace FENNORIO.Parameters
{
    /// <summary>
    /// Summary description for FaultCode.
    /// </summary>
    public class FaultCode
    {
        #region Declaration Section

        private long _parameterID;
        private int _DTCCode;
        private string _SPNDescription = string.Empty;
        private int _SPNCode;
        private int _FMICode;

        /// <summary>
        /// To inform change in spn value
        /// </summary>
        public event EventHandler SpnChanged;

        /// <summary>
        /// To Spread changes in fmi
        /// </summary>
        public event EventHandler FmiChanged;

        #endregion Declaration Section



        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iParameterID">Parameter ID instance</param>
        /// <param name="iDTCCode">dtc code instance</param>
        /// <param name="sSPNDescription">spn description instance</param>
        public FaultCode(long iParameterID, int iDTCCode, string sSPNDescription)
        {
            // SPNCode and FMICode are not set here and keep their default of 0, and no change
            // event fires during construction.
            ParameterID = iParameterID;
            _DTCCode = iDTCCode;
            _SPNDescription = sSPNDescription;
        }

        #endregion Constrcutor

        #region Property Section

        /// <summary>
        /// parameter id property
        /// </summary>
        public long ParameterID
        {
            get { return _parameterID; }
            set { _parameterID = value; }
        }

        /// <summary>
        /// dtc code property
        /// </summary>
        public int DTCCode
        {
            get { return _DTCCode; }
            set { _DTCCode = value; }
        }

        /// <summary>
        /// spn code property
        /// </summary>
        public int SPNCode
        {
            get { return _SPNCode; }
            set
            {
                // The event is raised only when the value really changes; setting the same SPN
                // again is silent, and so is setting 0 on a new instance.
                if (this.SPNCode != value)
                {
                    // The field is updated before the event is raised, so handlers read the new
                    // value from the sender.
                    _SPNCode = value;
                    OnSpnChanged();
                }
            }
        }

        /// <summary>
        /// SPN description property
        /// </summary>
        public string SPNDescription
        {
            get { return _SPNDescription; }
            set { _SPNDescription = value; }
        }

        /// <summary>
        ///FMI Code property
        /// </summary>
        public int FMICode
        {
            get { return _FMICode; }
            set
            {
                // As with SPNCode, the event fires only on a real change; assigning the current
                // value raises nothing.
                if (this.FMICode != value)
                {
                    _FMICode = value;
                    OnFmiChanged();
                }
            }
        }

        #endregion Property Section

        #region Event Methods

        /// <summary>
        /// to raise spn code change event
        /// </summary>
        protected virtual void OnSpnChanged()
        {
            if (SpnChanged != null)
            {
                SpnChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// to raise fmi code change
        /// </summary>
        protected virtual void OnFmiChanged()
        {
            if (FmiChanged != null)
            {
                FmiChanged(this, EventArgs.Empty);
            }
        }

        #endregion Event Methods

    }
}
