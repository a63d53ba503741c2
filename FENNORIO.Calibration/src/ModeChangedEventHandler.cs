namespace FENNORIO.Calibration
{
  /// <summary>
  /// Handles the event when the mode gets changed. 
  /// </summary>
  /// <param name="d">New value for the mode.</param>
  public delegate void ModeChangedEventHandler(decimal d);
}
