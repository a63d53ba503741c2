using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace FENNORIO.Common
{
    /// <summary>
    /// Small helpers shared by the parts of the program.
    /// </summary>
    public static class Functions
    {
        /// <summary>
        /// Shows the exception's message in a dialog titled after the task that failed.
        /// </summary>
        public static void ShowCommonExceptionDialog(this Exception ex, string title)
        {
            MessageBox.Show("Detailed Error Information:" + Environment.NewLine + "    " + ex.Message,
                            title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// True when the array holds at least one byte other than zero; a null array holds none.
        /// </summary>
        public static bool NonZeroArray(byte[] array)
        {
            return array != null && Array.Exists(array, b => b != 0);
        }

        /// <summary>
        /// True when the file does not exist yet or the user agrees to replace it.
        /// </summary>
        public static bool OkToOverwriteFile(string fileName)
        {
            return !File.Exists(fileName)
                || MessageBox.Show(fileName + " already exists." + Environment.NewLine + "Do you want to replace it?",
                                   "Confirm Save", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes;
        }

        /// <summary>
        /// The attribute's value as T, or default(T) when the attribute is absent or does not parse.
        /// </summary>
        public static T TryParseXMLAttribute<T>(XmlAttribute attribute)
        {
            if (attribute == null)
            {
                return default(T);
            }

            try
            {
                return (T)Convert.ChangeType(attribute.Value, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return default(T);
            }
        }
    }
}
