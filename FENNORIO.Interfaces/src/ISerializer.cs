using System.Xml;

namespace FENNORIO.Interfaces
{
    /// <summary>
    /// Writes its state as the XML it keeps in a workspace.
    /// </summary>
    public interface ISerializer
    {
        XmlDocument Serialize();
    }
}
