using System;
using System.Globalization;
using System.Xml;

namespace FENNORIO.Parameters
{
    /// <summary>
    /// One named value of an enumerated parameter or of an axis label list.
    /// </summary>
    public class ECMEnumeration
    {
        private string _name;
        private int _value;

        /// <summary>
        /// Reads the Name and Value attributes of an Enumeration or Label node.
        /// </summary>
        public ECMEnumeration(XmlNode node)
        {
            _name = node.Attributes["Name"].Value;
            _value = Convert.ToInt32(node.Attributes["Value"].Value, CultureInfo.InvariantCulture);
        }

        public string Name
        {
            get { return _name; }
        }

        public int Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Shown by the combo box of the enumeration editor.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }
}
