namespace FENNORIO.Calibration
{
  /// <summary>
  /// Delegate for handling Link Events
  /// </summary>
  public delegate void LinkEventHandler(LinkEventArgs args);
}
