namespace FENNORIO.Communications
{
  using System;
  using System.Collections.Generic;
  using System.Threading;
  using FENNORIO.Common;
  using FENNORIO.Configuration;
  using FENNORIO.Gateway;
  using FENNORIO.Messages;

  /// <summary>
  /// Specifies the <see cref="CommBridge"/> that is used to communicate with ECM through hardware "gateways".
  /// </summary>
  public class GatewayCommBridge : CommBridge
  {
    /// <summary>The gateway used to communicate with the ECM</summary>
    private readonly IGateway _gateway;

    /// <summary>
    /// Initializes a new instance of <see cref="GatewayCommBridge"/>
    /// </summary>
    public GatewayCommBridge()
    {
      // CreateGateway never returns null as written, so the else branch only runs if that changes.
      _gateway = CreateGateway(Config.Instance.CommunicationProtocol);

      if (_gateway != null)
      {
        // Subscribe to the gateway's data broadcast
        _gateway.DAQDataBroadcast += this.Gateway_DAQDataAvailable;

        // Subscribe to DAQ timeout events so we can inform the UI
        DAQManager.DAQBroadcastTimeout += DAQManager_DAQBroadcastTimeout;

        // Create our worker thread
        Thread t = new Thread(new ThreadStart(Run));
        // The worker thread runs Run until the bridge is disposed.
        t.Name = "Gateway CommBridge";
        t.Start();
      }
      else
      {
        Dispose();
      }
    }

    #region IDisposable implementation

    /// <summary>
    /// Sealed so subclasses cannot skip unsubscribing the events before the base clears the queues.
    /// </summary>
    public sealed override void Dispose()
    {
      if (_gateway != null)
      {
        // Unsubscribe before the gateway is disposed so no DAQ data arrives on a bridge that is
        // shutting down.
        _gateway.DAQDataBroadcast -= this.Gateway_DAQDataAvailable;
        _gateway.Dispose();
      }

      // DAQManager's event is static, so a bridge left subscribed would be kept alive and keep
      // getting timeouts.
      DAQManager.DAQBroadcastTimeout -= DAQManager_DAQBroadcastTimeout;
      DAQManager.Reset();

      base.Dispose();
    }

    #endregion

    /// <summary>
    /// Creates the proper type of gateway based on protocol.
    /// </summary>
    /// <param name="protocol">The protocol.</param>
    /// <returns>An instance of <see cref="IGateway"/> if successful; otherwise <see langword="null"/>.</returns>
    private IGateway CreateGateway(CommunicationProtocol protocol)
    {
      switch (protocol)
      {
        case CommunicationProtocol.CCP:
          return new CCPGateway();

        case CommunicationProtocol.XCP:
          return new XCPGateway();
      }

      // Protocols other than CCP and XCP fall back to CCP.
      return new CCPGateway();
    }

    /// <summary>
    /// The bridge's pump.
    /// </summary>
    private void Run()
    {
      // Cycle wakes at least every IDLE_TIME, so this flag is rechecked even with no traffic.
      while (!IsDisposing)
      {
        BelderiaMessage request = this.Cycle();

        if (request != null)
        {
          // The message carries the gateway it is stepped through.
          request.Gateway = _gateway;

          try
          {
            // Step returns true while more steps remain.
            while (request.Step())
            {
              // The message is multi-stepped, e.g. UploadMessage (setup, upload, upload, free)
            }
          }
          catch (GatewayException ex)
          {
            request.Response = ex.Response;
          }
          catch (Exception ex)
          {
            // Any other exception becomes a failed virtual response so the caller still gets a
            // reply and the pump keeps running.
            IGatewayResponse response = new FENNORIO.Common.VirtualResponse(
              false, "The GatewayCommBridge caught a non-GatewayException." + Environment.NewLine + ex.GetType() + ": " + ex.Message);

            request.Response = response;
          }
          finally
          {
            // The request always goes back out with its response filled in, even on failure, so
            // callers waiting on it are released.
            AddToOutgoingQueue(request);
          }
        }
      }
    }

    /// <summary>
    /// Event handler for when the gateway has new DAQ Data.
    /// </summary>
    private void Gateway_DAQDataAvailable(IEnumerable<byte[]> daqData)
    {
      DAQData daqDataMessage = DAQManager.ParseIncomingDAQData(daqData);

      // Null means the data gave no message; nothing is queued.
      if (daqDataMessage != null)
      {
        AddToOutgoingQueue(daqDataMessage);
      }
    }

    /// <summary>
    /// Creates a virtual response indicating that DAQ Data has timed out.
    /// </summary>
    private void DAQManager_DAQBroadcastTimeout(object sender, EventArgs e)
    {
      // This DAQ event is virtual: it's being done by the bridge because no actual DAQ data was retrieved from the ECU
      DAQData daqDataMessage = new DAQData();
      // A failed response tells listeners DAQ data stopped without the gateway having sent
      // anything.
      daqDataMessage.Response = new VirtualResponse(false, "DAQ Data is not being received", true);

      AddToOutgoingQueue(daqDataMessage);
    }
  }
}
