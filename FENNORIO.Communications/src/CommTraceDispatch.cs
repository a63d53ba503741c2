/*
 * Shows a trace window on its own thread and lets other threads close it or append text to it,
 * moving each call onto the window's thread when needed.
 */
namespace FENNORIO.Communications
{
  using System.Threading;
  using System.Windows.Forms;

  public class CommTraceDispatch
  {
    private Thread _CommTraceThread;
    private CommTrace _CommTrace = new CommTrace();

    // Implementation
    public CommTraceDispatch()
    {
    }

    public void StartTrace()
    {
      // Create a thread n start
      _CommTraceThread = new Thread(this.ShowCommTrace);
      _CommTraceThread.Start();
    }

    private void ShowCommTrace()
    {
      _CommTrace.ShowDialog();
    }

    public void StopTrace()
    {
      if (_CommTrace.InvokeRequired)
      {
        _CommTrace.Invoke(new MethodInvoker(_CommTrace.Close));
        return;
      }
      _CommTrace.Close();
    }

    public void AddMessage(string Message)
    {
      if (_CommTrace.InvokeRequired)
      {
        // Calls this method again on the window's thread, so the length check and append below run
        // there.
        _CommTrace.Invoke(new MethodInvoker(() => AddMessage(Message)));
        return;
      }
      // Once the text reaches the box's MaxLength, the whole log is cleared before the append, so
      // old entries are dropped all at once.
      if (_CommTrace.Message.Text.Length >= _CommTrace.Message.MaxLength)
      {
        _CommTrace.Message.Clear();
      }

      _CommTrace.Message.Text += Message + "\r\n\r\n";
    }
  }
}
