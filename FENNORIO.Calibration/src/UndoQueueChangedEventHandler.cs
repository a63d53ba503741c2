namespace FENNORIO.Calibration
{
  /// <summary>
  /// Broadcasting Mechanism for when queues for the undo option are modified.
  /// </summary>
  /// <param name="args">Undo Queue Arguments to Be Passed Along the Event</param>
  public delegate void UndoQueueChangedEventHandler(UndoQueueEventArgs args);
}
