using System;
using System.Xml;

namespace FENNORIO.Parameters
{
    /// <summary>
    /// Summary description for FMICode.
    /// </summary>
    public class FMICode
    {
        #region Declaration Section

        private int _id;
        private string _value;

        #endregion Declaration Section

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ID"> ID instance</param>
        /// <param name="Value"> Value instance</param>
        public FMICode(int ID, string Value)
        {
            _id = ID;
            _value = Value;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node">xml data instance</param>
        public FMICode(XmlNode node)
        {
            // The node needs both ID and Value attributes; a missing one gives a
            // NullReferenceException, and a non-numeric ID makes Convert throw FormatException.
            _id = Convert.ToInt32(node.Attributes["ID"].Value);
            _value = node.Attributes["Value"].Value;
        }

        #endregion Constructor

        #region Property Section

        /// <summary>
        /// fmi id property
        /// </summary>
        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// fmi value property
        /// </summary>
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }

        #endregion Property Secion



        /// <summary>
        /// To serialize the data to XML format
        /// </summary>
        /// <param name="xmlDoc">instance being the parent node where data is to be added</param>
        /// <returns>XmlNode instance</returns>
        public XmlNode Serialize(XmlDocument xmlDoc)
        {
            // The node is created in the document but not attached to it; the caller must append
            // the returned node to a parent.
            XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, "FMICode", "");
            XmlAttribute xmlAttrib = xmlDoc.CreateAttribute("ID");
            // ID is written with the current culture, and the XML constructor reads it back with
            // Convert.ToInt32.
            xmlAttrib.Value = this.ID.ToString();
            node.Attributes.Append(xmlAttrib);
            xmlAttrib = xmlDoc.CreateAttribute("Value");
            // A null Value leaves the attribute empty, so a round trip gives back an empty string,
            // not null.
            xmlAttrib.Value = this.Value;
            node.Attributes.Append(xmlAttrib);
            return node;
        }

    }
}
