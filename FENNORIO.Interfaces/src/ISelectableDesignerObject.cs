namespace FENNORIO.Interfaces
{
    /// <summary>
    /// A designer object that can be selected.
    /// </summary>
    public interface ISelectableDesignerObject
    {
        bool IsSelected { get; set; }
    }
}
