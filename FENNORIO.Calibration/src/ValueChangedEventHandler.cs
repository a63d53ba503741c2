namespace FENNORIO.Calibration
{
  /// <summary>
  /// Delegate Method that Gets Called When the Input Value to the Calibration Manager Has Changed.
  /// </summary>
  /// <param name="d">New Value for the Input </param>
  public delegate void ValueChangedEventHandler(decimal d);
}
