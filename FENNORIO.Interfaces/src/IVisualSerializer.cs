using System.Xml;

namespace FENNORIO.Interfaces
{
    /// <summary>
    /// Writes a designer object as XML, its location moved by the given offsets.
    /// </summary>
    public interface IVisualSerializer
    {
        XmlDocument Serialize(int xOffset, int yOffset);
    }
}
