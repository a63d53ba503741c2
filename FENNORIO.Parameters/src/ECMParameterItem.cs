using System.Collections.Generic;

namespace FENNORIO.Parameters
{
    /// <summary>
    ///To hold the list of param Label , byte Index, array flag and value
    /// </summary>
    public class ECMParameterItem
    {

        #region Declaration

        private int _byteIndex;
        private bool _array;
        private decimal _value;
        /// <summary>
        /// Starts as an empty string, but the constructor and the setter can still store null.
        /// </summary>
        private string _label = "";
        /// <summary>
        /// Starts empty, so callers can add child items at once; the setter can replace it with
        /// null.
        /// </summary>
        private List<ECMParameterItem> _ecmparamcoll = new List<ECMParameterItem>();



        #endregion Declaration


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="sLabel">label instance</param>
        /// <param name="iByteIndex">byte index instance</param>
        /// <param name="bArray">array flag instance</param>
        /// <param name="dValue">value instance</param>
        public ECMParameterItem(string sLabel, int iByteIndex, bool bArray, decimal dValue)
        {
            // The constructor goes through the property setters, which only store the values and
            // run no checks.
            Label = sLabel;
            ByteIndex = iByteIndex;
            Array = bArray;
            Value = dValue;
        }

        /// <summary>
        /// Label of the paramater
        /// </summary>
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        /// <summary>
        /// byte offeset
        /// </summary>
        public int ByteIndex
        {
            get { return _byteIndex; }
            set { _byteIndex = value; }
        }

        /// <summary>
        /// array or not
        /// </summary>
        public bool Array
        {
            get { return _array; }
            set { _array = value; }
        }

        /// <summary>
        /// value property
        /// </summary>
        public decimal Value
        {
            get { return _value; }
            set { _value = value; }
        }


        /// <summary>
        /// child parameter items
        /// </summary>
        public List<ECMParameterItem> ECMParamItemCollection
        {
            get { return _ecmparamcoll; }
            set { _ecmparamcoll = value; }
        }


    }
}
