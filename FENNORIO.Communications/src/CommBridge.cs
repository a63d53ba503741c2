namespace FENNORIO.Communications
{
  using System;
  using System.Collections.Generic;
  using System.Threading;
  using FENNORIO.Common;

  /// <summary>
  /// Specifies a conduit for <see cref="BelderiaMessage"/>.
  /// </summary>
  public abstract class CommBridge : IDisposable
  {
    /// <summary>
    /// Upper bound in milliseconds on how long Cycle waits for the signal, so the pump loop can
    /// recheck IsDisposing even when no traffic arrives.
    /// </summary>
    private const int IDLE_TIME = 1000;

    private readonly List<CommBridge> _connections;
    private readonly Queue<BelderiaMessage> _outQueue;
    private readonly Queue<BelderiaMessage> _inQueue;
    /// <summary>
    /// One signal covers both queues; it stays set while either queue holds a message, so Cycle
    /// keeps running until both are drained.
    /// </summary>
    private readonly ManualResetEvent _queuesSignal;

    /// <summary>Specifies whether the CommBridge is in the process of disposing.</summary>
    private bool _isDisposing;

    /// <summary>
    /// Initializes a new instance of <see cref="CommBridge"/>
    /// </summary>
    public CommBridge()
    {
      _connections = new List<CommBridge>();
      _outQueue = new Queue<BelderiaMessage>();
      _inQueue = new Queue<BelderiaMessage>();
      _queuesSignal = new ManualResetEvent(false);

      _isDisposing = false;
    }

    /// <summary>
    /// Adds a <see cref="BelderiaMessage"/> to the incoming message queue.
    /// </summary>
    /// <param name="msg">The <see cref="BelderiaMessage"/> to add.</param>
    protected void AddToIncomingQueue(BelderiaMessage msg)
    {
      lock (_inQueue)
      {
        _inQueue.Enqueue(msg);
        // Set inside the lock so a Reset in Cycle cannot run between this enqueue and the Set and
        // leave a message waiting with the signal cleared.
        _queuesSignal.Set();
      }
    }

    /// <summary>
    /// Adds a <see cref="BelderiaMessage"/> to the outgoing message queue.
    /// </summary>
    /// <param name="msg">The <see cref="BelderiaMessage"/> to add.</param>
    protected void AddToOutgoingQueue(BelderiaMessage msg)
    {
      lock (_outQueue)
      {
        _outQueue.Enqueue(msg);
        _queuesSignal.Set();
      }
    }

    /// <summary>
    /// Connects another bridge to this one.
    /// </summary>
    /// <param name="bridge">The <see cref="CommBridge"/> to connect.</param>
    public void Connect(CommBridge bridge)
    {
      lock (_connections)
      {
        // The Contains check also ends the mutual recursion: the other bridge calls Connect back
        // on this one, finds it already listed and returns.
        if (!_connections.Contains(bridge))
        {
          _connections.Add(bridge);
          bridge.Connect(this);
        }
      }
    }

    /// <summary>
    /// Disonnects another bridge from this one.
    /// </summary>
    /// <param name="bridge">The <see cref="CommBridge"/> to disconnect.</param>
    public void Disconnect(CommBridge bridge)
    {
      lock (_connections)
      {
        // Remove returns false on the second, mirrored call, which stops the recursion with the
        // other bridge.
        if (_connections.Remove(bridge))
        {
          bridge.Disconnect(this);
        }
      }
    }

    /// <summary>
    /// Performs a single cycle of the CommBridge: waits for an outgoing or incoming message.
    /// </summary>
    /// <remarks>
    /// Invoke this method within a loop.
    /// </remarks>
    /// <returns>
    /// An incoming <see cref="BelderiaMessage"/> if one is available; otherwise <see langword="null"/>.
    /// </returns>
    protected BelderiaMessage Cycle()
    {
      // This method will block until one of two things happens
      //  1. Another thread sends us a message to transmit
      //  2. Another thread sends out a message and we have received a response 
      //     (We need to yield the thread in the event no one sends a message during this Cycle to transmit)
      _queuesSignal.WaitOne(IDLE_TIME, false);

      BelderiaMessage inMessage = null;
      BelderiaMessage outMessage = null;
      // Locks are taken out queue first, then in queue, and Dispose takes each alone, so no thread
      // holds them in the opposite order.
      lock (_outQueue)
      {
        lock (_inQueue)
        {
          // At most one outgoing and one incoming message are handled per cycle; any rest stay
          // queued and keep the signal set for the next call.
          if (_outQueue.Count > 0)
          {
            outMessage = _outQueue.Dequeue();
          }

          if (_inQueue.Count > 0)
          {
            inMessage = _inQueue.Dequeue();
          }

          if (_outQueue.Count == 0 && _inQueue.Count == 0)
          {
            // Reset only once both queues are empty, so a waiting message is never left without a
            // signal.
            _queuesSignal.Reset();
          }
        }
      }

      // Broadcast outside the queue locks, since it takes the incoming-queue lock of other bridges.
      if (outMessage != null)
      {
        BroadcastMessage(outMessage);
      }

      return inMessage;
    }

    /// <summary>
    /// Specifies whether the CommBridge is in the process of disposing.
    /// </summary>
    protected bool IsDisposing
    {
      get
      {
        return _isDisposing;
      }
    }

    /// <summary>
    /// Sends a message to connected bridges.
    /// </summary>
    /// <param name="msg">The message to send.</param>
    private void BroadcastMessage(BelderiaMessage msg)
    {
      lock (_connections)
      {
        foreach (CommBridge bridge in _connections)
        {
          bridge.AddToIncomingQueue(msg);
        }
      }
    }

    #region IDisposable

    /// <summary>
    /// Sets the flag first so the pump loop leaves on its next check, then drops every connection
    /// and queued message.
    /// </summary>
    public virtual void Dispose()
    {
      _isDisposing = true;

      lock (_connections)
      {
        // Iterates over a copy because Disconnect removes the entry from the list being walked.
        foreach (var connection in _connections.ToArray())
        {
          Disconnect(connection);
        }
      }

      lock (_outQueue)
      {
        _outQueue.Clear();
      }

      lock (_inQueue)
      {
        _inQueue.Clear();
      }

      // Ensure that we don't have a block that never gets resolved
      _queuesSignal.Set();
    }

    #endregion
  }
}
