/*
 * Sits between the UI and a hardware CommBridge. The constructor passes that bridge to Connect and
 * starts a background thread running Run, which takes each message from Cycle and does one of two
 * things: it wakes a caller waiting in SendBlockingMessage, or it dispatches the message through
 * ProcessReceivedMessage. Successful DAQ data updates memory addresses and engineering values in
 * Config.Instance and is then passed to the consumer lists, while calibration replies refresh or
 * clear parameter state. _blockingMessage is shared by the calling thread and the receive thread.
 * StartECMSession builds a fresh lock manager and raises InitializeDAQ for the parameters the
 * consumers currently need.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using FENNORIO.Common;
using FENNORIO.Configuration;
using FENNORIO.Interfaces;
using FENNORIO.Messages;
using FENNORIO.Parameters;

namespace FENNORIO.Communications
{
	public class GUICommBridge : CommBridge
	{
		public delegate void InitializeDAQHandler( SetupDAQMessage message );

		public event InitializeDAQHandler InitializeDAQ;

		/// <summary>
		/// Monitor.Wait takes milliseconds, so a blocking send waits at most 10 seconds for its
		/// reply.
		/// </summary>
		private const int MAX_BLOCKING_TIME = 10000;

		private CommBridge _hwBridge = null;
		/// <summary>
		/// Non-null while a caller is parked in SendBlockingMessage. While it is set, Run hands
		/// every received message to PulseIfBlocking instead of dispatching it.
		/// </summary>
		private BelderiaMessage _blockingMessage = null;
		private ECMLockManager _ecmLockManager = null;

		public event PassMessageEventHandler AutoRecoveryRequested;

		public GUICommBridge( CommBridge hwBridge )
		{
			_hwBridge = hwBridge;

			Connect( _hwBridge );
			// StartECMSession replaces this manager, so lock state starts over with each session.
			_ecmLockManager = new ECMLockManager( this );
			// The thread starts last, after _hwBridge and the lock manager are in place for Run to
			// use.
			new Thread( new ThreadStart( Run ) ) { Name = "GUI CommBridge" }.Start();
		}

		public void StartECMSession()
		{
			_ecmLockManager = new ECMLockManager( this );
			SetupDAQLists();
		}


		public void MakeSureECMIsUnlocked( LockType lockType )
		{
			// Throws rather than returning a flag, so callers can guard an operation with a single
			// call.
			if( !_ecmLockManager.Unlocked( lockType ) )
			{
				throw new CommunicationException( CommunicationExceptionTypes.ECMLocked, "ECM has not been paired or has not been unlocked" );
			}
		}

		public void SendMessage( BelderiaMessage sendMsg )
		{
			AddToOutgoingQueue( sendMsg );
		}

		public void SendBlockingMessage( BelderiaMessage sendMsg )
		{
			// Only one blocking message can be outstanding; a second call throws and names both
			// usages.
			if( _blockingMessage != null )
				throw new CommunicationException( CommunicationExceptionTypes.UnexpectedResponseType,
											  sendMsg.Usage + " message could not be sent." + Environment.NewLine +
											  _blockingMessage.Usage + " still pending." );

			_blockingMessage = sendMsg;

			// The lock is taken before queuing, and PulseIfBlocking needs the same lock. A reply
			// that arrives early therefore cannot pulse until Wait has released the lock, so the
			// wake-up is not lost.
			lock( _blockingMessage )
			{
				try
				{
					AddToOutgoingQueue( _blockingMessage );
					if( !Monitor.Wait( _blockingMessage, MAX_BLOCKING_TIME ) )
					{
						// A timeout surfaces as NoResponse, and the finally block still clears the
						// pending slot.
						throw new CommunicationException( CommunicationExceptionTypes.NoResponse,
														  _blockingMessage.Usage + " message did not respond from the gateway interface." );
					}

					// The reply is processed here on the caller's thread, so a failure thrown by
					// ProcessReceivedMessage reaches the caller instead of being swallowed by Run.
					ProcessReceivedMessage( _blockingMessage );
				}
				finally
				{
					_blockingMessage = null;
				}
			}
		}


		public void Shutdown()
		{
			try
			{
				// On success the Disconnect reply goes through ProcessReceivedMessage, which calls
				// Dispose. A timeout or error takes the catch path and disposes directly.
				SendBlockingMessage( new DisconnectMessage( Config.Instance.CRO ) );
			}
			catch( Exception )
			{
				// Won't receive response since we won't be running the CommBridge
				Dispose();
			}
		}

		/// <summary>
		/// Messages with usage BlockDataMessage and empty messages return at once. Exceptions are
		/// shown in a dialog and not rethrown.
		/// </summary>
		public static void UpdateData( BelderiaMessage rcvMsg )
		{
			try
			{
				// If block is null, don't bother.
				if( rcvMsg.Usage == MessageUsage.BlockDataMessage
					|| rcvMsg.Count <= 0 )
					return;

				// Update raw and engineering values to current configuration.
				var ecms = Config.Instance.ECMParamCollection; // For caching the lookup.
				ECMParameter ecm;
				MemoryAddress address;
				foreach( var param in rcvMsg )
				{
					// Parameters whose ID is not configured still reach the consumers, with their
					// Value unchanged.
					if( ecms.TryGetValue( param.ParameterID, out  ecm ) )
					{
						// The memory address cache gets the raw bytes only when that address is
						// also known.
						if( Config.Instance.MemoryAddresses.TryGetValue( param.MemoryAddress, out address ) )
							address.Value = param.RawBytes;
						param.Value = ecm.GetEngineeringValue( param.RawBytes );
					}
				}

				// Send message to all consumer(s)
				foreach( IDataConsumer consumer in Consumer.DataConsumers )
				{
					consumer.UpdateData( rcvMsg );
				}
				foreach( IDataConsumer consumer in Consumer.DataViewConsumers )
				{
					consumer.UpdateData( rcvMsg );
				}
				foreach( IFaultCodeConsumer consumer in Consumer.FaultCodeConsumers )
				{
					consumer.UpdateFaultCodeData();
				}
			}
			catch( Exception e )
			{
				e.ShowCommonExceptionDialog( "Processing DAQ Information" );
			}
		}

		/// <summary>
		/// Copies received raw bytes into each configured ECM parameter, then clears its
		/// user-modified flags so the freshly read values are not counted as user edits.
		/// </summary>
		public static void UpdateReadCalibration( BelderiaMessage rcvMsg )
		{
			try
			{
				if( rcvMsg.Count <= 0 ) return;

				// Update raw values to current configuration.
				Dictionary<long, ECMParameter> ecmCollection = Config.Instance.ECMParamCollection;
				ECMParameter ecm;
				foreach( MessageParameter param in rcvMsg )
				{
					if( ecmCollection.TryGetValue( param.ParameterID, out ecm ) )
					{
						// When setting data values, dont't fire the events.
						ecm.SuppressUserModifiedCellChangedEvent = true;
						ecm.SetDataValue( param.RawBytes );
						ecm.SuppressUserModifiedCellChangedEvent = false;
						ecm.ClearUserModifiedTableValueFlags();
					}
				}
			}
			catch( Exception e )
			{
				e.ShowCommonExceptionDialog( "Processing Received Information" );
			}
		}

		/// <summary>
		/// The written values are already held in the parameters, so a successful write only clears
		/// their user-modified flags.
		/// </summary>
		public static void UpdateWriteCalibration( BelderiaMessage rcvMsg )
		{
			try
			{
				if( rcvMsg.Count <= 0 ) return;

				// Update raw values to current configuration.
				Dictionary<long, ECMParameter> ecmCollection = Config.Instance.ECMParamCollection;
				ECMParameter ecm;
				foreach( MessageParameter param in rcvMsg )
				{
					if( ecmCollection.TryGetValue( param.ParameterID, out ecm ) )
					{
						ecm.ClearUserModifiedTableValueFlags();
					}
				}
			}
			catch( Exception e )
			{
				e.ShowCommonExceptionDialog( "Processing Downloaded Information" );
			}
		}

		/// <summary>
		/// This is the function that's running in it's own thread, waiting for the message from the CommBridge
		/// and then posting it to the Cycle function.
		/// Once it receives a message, it notifies the UI Thread the message has been received.
		/// </summary>
		private void Run()
		{
			// The loop runs until disposal. The empty catch keeps the thread alive when
			// ProcessReceivedMessage throws, for example on an unexpected failed response.
			while( !IsDisposing )
			{
				BelderiaMessage msg = Cycle();
				if( msg != null )
				{
					try
					{
						if( _blockingMessage != null )
						{
							PulseIfBlocking( msg );
						}
						else
						{
							ProcessReceivedMessage( msg );
						}
					}
					catch
					{
					}
					finally
					{
						msg = null;
					}
				}
			}
		}

		private void PulseIfBlocking( BelderiaMessage msg )
		{
			if( msg == _blockingMessage )
			{
				lock( _blockingMessage )
				{
					// Checked again under the lock, because SendBlockingMessage clears the field
					// inside the same lock when it finishes.
					if( _blockingMessage != null )
						Monitor.Pulse( _blockingMessage );
				}
			}
		}

		/// <summary>
		/// Process an incoming technimessage from our CommBridge
		/// 
		/// </summary>
		/// <param name="msg"></param>
		private void ProcessReceivedMessage( BelderiaMessage msg )
		{
			// Successful replies are routed by usage, and usages with no case here are ignored.
			// Failures are handled below.
			if( msg.Response.Success )
			{
				switch( msg.Usage )
				{
					case MessageUsage.PingMessage:
						// no action necessary
						break;
					case MessageUsage.DAQData:
						UpdateData( msg );

						break;
					case MessageUsage.ReadCalibration:
						UpdateReadCalibration( msg );

						break;
					case MessageUsage.WriteCalibration:
						// Update the cache with what was downloaded.
						UpdateWriteCalibration( msg );

						break;
					case MessageUsage.Disconnect:
						Dispose();

						break;
				}
				return;
			}

			// Responses from which we don't need to do anything else.
			if( msg.Usage == MessageUsage.PingMessage ) { return; }

			// Check for ECM Comm Error.
			if( msg.Usage == MessageUsage.WriteCalibration
				|| msg.Usage == MessageUsage.ReadCalibration
				|| msg.Usage == MessageUsage.SetupDAQ
				|| msg.Usage == MessageUsage.DAQData )
			{
				// A timeout on a DAQ or calibration message asks subscribers to recover. Any other
				// error on those messages only shows a dialog.
				if( msg.Response.Timeout )
				{
					OnAutoRecoveryRequested( msg );
				}
				else
				{
					MessageBox.Show(
						"Detailed Error Information:" + Environment.NewLine + "    " + msg.Response.ErrorMessage,
						msg.Usage + " Unsuccessful"
						, MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation );
				}
			}
			else
			{
				// ALL other responses throw exception.
				throw new CommunicationException( CommunicationExceptionTypes.UnexpectedResponseType,
												  msg.Response.ErrorMessage );
			}
		}

		private void SetupDAQLists()
		{
			var ecmParams = GetActiveParameters();
			// With no active parameters, InitializeDAQ is not raised at all. When EnableDAQ is
			// false, it is still raised, but with an empty list.
			if( ecmParams.Count > 0 )
			{
				List<DAQParameter> setupList = new List<DAQParameter>();
				if( Config.Instance.EnableDAQ )
				{
					foreach( var ecmParam in ecmParams )
					{
						// Entries are deduplicated by memory address. Two parameters at the same
						// address give one DAQ entry, taken from the first one met.
						if( !setupList.Exists( p => p.MemoryAddress == ecmParam.MemoryAddress ) )
						{
							setupList.Add( ecmParam.AsDAQParameter() );
						}
					}
				}

				SetupDAQMessage sdm = new SetupDAQMessage( setupList );

				if( InitializeDAQ != null ) InitializeDAQ( sdm );
			}
		}

		/// <summary>
		/// Returns consumer parameters first, in consumer order, and then fault-code parameters
		/// when EnableFaultCodes is on. All entries are deduplicated by ParameterID, and null
		/// consumer lists are skipped.
		/// </summary>
		private List<ECMParameter> GetActiveParameters()
		{
			List<ECMParameter> ecmList = new List<ECMParameter>();

			var dataConsumers = Consumer.DataConsumers;
			foreach( IDataConsumer consumer in dataConsumers )
			{
				List<ECMParameter> parameters = consumer.GetParameterList();
				if( parameters != null )
				{
					foreach( ECMParameter parameter in parameters )
					{
						if( !ecmList.Exists( p => p.ParameterID == parameter.ParameterID ) )
						{
							ecmList.Add( parameter );
						}
					}
				}
			}

			foreach( ECMParameter parameter in Config.Instance.FaultCodesCollection.Values )
			{
				if( Config.Instance.EnableFaultCodes && !ecmList.Exists( p => p.ParameterID == parameter.ParameterID ) )
				{
					ecmList.Add( parameter );
				}
			}

			return ecmList;
		}

		protected virtual void OnAutoRecoveryRequested( BelderiaMessage msg )
		{
			if( AutoRecoveryRequested != null )
				AutoRecoveryRequested( msg );
		}

		public sealed override void Dispose()
		{
			// The base is disposed first, then the hardware bridge. Setting it to null makes a
			// second Dispose skip the bridge.
			base.Dispose();
			if( _hwBridge != null )
			{
				_hwBridge.Dispose();
				_hwBridge = null;
			}
		}
	}
}
