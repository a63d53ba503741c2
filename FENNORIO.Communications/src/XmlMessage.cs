/*
 * Checks a workspace XML document. ValidateWorkspace requires a root Workspace element and warns
 * when there is no A2L child; otherwise it passes the Workspace element to ValidateAXM, which
 * requires at least one DAQRate entry. Failures return false and set the ref errorMessage.
 */
using System.Xml;
using System.Windows.Forms;

namespace FENNORIO.Communications
{
	public class XmlMessage
	{
		public static bool ValidateWorkspace( XmlNode workspace, ref string errorMessage )
		{
			XmlNode root = workspace.SelectSingleNode( "Workspace" );
			if( root == null )
			{
				errorMessage = "Unable to process Workspace file.  Missing Workspace Element.";
				return false;
			}

			XmlNode axm = workspace.SelectSingleNode( "Workspace/A2L" );
			// A missing A2L element is only a warning, and the method still returns true.
			if (axm == null)
			{
				MessageBox.Show(
					   "Warning: An ECM has not been defined for this workspace." + System.Environment.NewLine +
					   "This may cause unexpected results within FENNORIO." + System.Environment.NewLine +
					   "To define an ECM select one on the Settings tab.",
					   "No ECM Defined",
					   MessageBoxButtons.OK,
					   MessageBoxIcon.Warning );
			}
			else if ( !ValidateAXM( root, ref errorMessage ) )
			{
				return false;
			}

			return true;
		}

		public static bool ValidateAXM( XmlNode a2l, ref string errorMessage )
		{
			// The message is reset first, so a passing check leaves it empty.
			errorMessage = "";

			if( a2l == null )
			{
				errorMessage = "Missing A2L Configuration";
				return false;
			}

			XmlNodeList daqListNode = a2l.SelectNodes( "A2L/InterfaceInformation/DAQRate" );
			// A node list with no matches fails the same way as a null one.
			if( daqListNode == null || daqListNode.Count <= 0 )
			{
				errorMessage = "There is no DAQ List defined.\nPlease edit the AXM file using the A2L Editor and define at least 1 DAQ List.";
				return false;
			}

			return true;
		}
	}
}
