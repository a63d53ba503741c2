namespace FENNORIO.Communications
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using FENNORIO.Common;
  using FENNORIO.Configuration;
  using FENNORIO.Messages;

  /// <summary>
  /// Manages locking and unlocking of the ECM
  /// </summary>
  internal class ECMLockManager
  {
    /// <summary>
    /// Number of keys the user may try in one prompt before the unlock fails.
    /// </summary>
    private const int MAX_UNLOCK_ATTEMPTS = 3;
    /// <summary>
    /// Parameter id used for both the lock status query and the unlock key.
    /// </summary>
    private const int LOCK_PARAM_ID = -1;

    private readonly GUICommBridge _bridge;

    /// <summary>
    /// A map of LockType to whether or not that LockType has been unlocked.
    /// </summary>
    private readonly Dictionary<LockType, bool> _isUnlockedDict;

    /// <summary>
    /// Created empty and not read by the methods here.
    /// </summary>
    private Dictionary<int, byte[]> _gatewayPersistentData;

    /// <summary>
    /// Initializes a new instance of <see cref="ECMLockManager"/>
    /// </summary>
    /// <param name="bridge">The <see cref="GUICommBridge"/> that can be used to communicate with the ECM.</param>
    internal ECMLockManager(GUICommBridge bridge)
    {
      _bridge = bridge;

      _gatewayPersistentData = new Dictionary<int, byte[]>();

      // Create the dictionary of LockType to IsUnlocked
      _isUnlockedDict = new Dictionary<LockType, bool>();
      // Every lock type starts as locked until the ECM has been asked.
      foreach (LockType type in Enum.GetValues(typeof(LockType)))
      {
        _isUnlockedDict[type] = false;
      }
    }

    /// <summary>
    /// Unlock a lock type.
    /// </summary>
    /// <param name="lockType">The type of lock to unlock.</param>
    /// <returns><see langword="true"/> If the type of the data could be unlocked; otherwise <see langword="false"/>.</returns>
    internal bool Unlocked(LockType lockType)
    {
      bool success = false;
      bool match = false;
      int cnt = 0;
      int n = 0;

      // A VIN address of UInt32.MaxValue turns the pairing check off and goes straight to the lock
      // check.
      if (Config.Instance.ECMVINAddress != UInt32.MaxValue)
      {
        DAQControl ctlMsgOff;
        // Sends DAQ off up to five times: cnt runs 1..5 and the loop stops when cnt passes 4.
        do
        {
          ctlMsgOff = new DAQControl(false);
          try
          {
            _bridge.SendBlockingMessage(ctlMsgOff);
          }
          catch (CommunicationException)
          {
            // A stop that failed is sent again.
          }
          cnt++;
        }
        while ((cnt <= 4) && (ctlMsgOff.Response == null || !ctlMsgOff.Response.Success));

        if (ctlMsgOff.Response == null || !ctlMsgOff.Response.Success)
        {
          return false;
        }


        PersistentReadMessage getVINMsg = new PersistentReadMessage();
        getVINMsg.AddParameter(new MessageParameter((long)Config.Instance.ECMVINLicenses, 0U));
        _bridge.SendBlockingMessage(getVINMsg);
        // An answer made of all 0xFF bytes means no VIN is stored yet, so match is true and the
        // ECM's VIN may be paired.
        if (getVINMsg.Response != null && getVINMsg.Response.Success)
        {
          match = true;
          for (cnt = 0; cnt < (getVINMsg[0].RawBytes.Length); cnt++)
          {
            if (getVINMsg[0].RawBytes[cnt] != 0xFF)
            {
              match = false;
              break;
            }
          }
        }

        UploadMessage getVINFromECMMsg = new UploadMessage();
        getVINFromECMMsg.AddParameter(new MessageParameter(0, Config.Instance.ECMVINAddress, Config.Instance.ECMVINLength));
        _bridge.SendBlockingMessage(getVINFromECMMsg);

        if (getVINFromECMMsg.Response != null && getVINFromECMMsg.Response.Success)
        {
          // Only the unpaired case asks the user to confirm storing the ECM's VIN as the paired
          // one.
          if (match)
          {
            using (EcmPairConfirmForm pairConfirm = new EcmPairConfirmForm())
            {
              if (pairConfirm.ShowDialog() == DialogResult.OK)
              {
                // Padded to 32 bytes with 0xFF so any byte past the VIN read from the ECM stays in
                // the erased state.
                byte[] _ecmVin = new byte[32];
                for (cnt = 0; cnt < 32; cnt++)
                {
                  _ecmVin[cnt] = 0xFF;
                }

                getVINFromECMMsg[0].RawBytes.CopyTo(_ecmVin, 0);

                n = 0;
                // Older hardware accepts any byte 1..254; Ducati and later hardware accept only
                // 48..122, the range from '0' to 'z'.
                if (Config.Instance.ECMHWType < FENNORIO.Common.ECMHWType.Ducati)
                {
                  for (cnt = 0; cnt < (int)Config.Instance.ECMVINLength; cnt++)
                  {
                    if ((_ecmVin[cnt] >= 1) && (_ecmVin[cnt] <= 254))
                    {
                      n++;
                    }
                  }
                }
                else
                {
                  for (cnt = 0; cnt < (int)Config.Instance.ECMVINLength; cnt++)
                  {
                    if ((_ecmVin[cnt] >= 48) && (_ecmVin[cnt] <= 122))
                    {
                      n++;
                    }
                  }
                }

                // After the loop cnt equals ECMVINLength, so this holds only when every VIN byte
                // was valid. With a length of 17 and one 0x00 byte, n is 16 and pairing is
                // refused.
                if (n == cnt)
                {
                  PersistentWriteMessage setVinMsg = new PersistentWriteMessage();
                  setVinMsg.AddParameter(new MessageParameter((long)Config.Instance.ECMVINLicenses, _ecmVin, 0U));
                  _bridge.SendBlockingMessage(setVinMsg);
                  if (setVinMsg.Response == null || !setVinMsg.Response.Success)
                  {
                    // Every failed path turns DAQ back on before returning, since it was turned
                    // off above.
                    DAQControl ctlMsgOn = new DAQControl(true);
                    _bridge.SendBlockingMessage(ctlMsgOn);
                    return false;
                  }
                }
                else
                {
                  DAQControl ctlMsgOn = new DAQControl(true);
                  _bridge.SendBlockingMessage(ctlMsgOn);
                  return false;
                }
              }
              else
              {
                DAQControl ctlMsgOn = new DAQControl(true);
                _bridge.SendBlockingMessage(ctlMsgOn);
                return false;
              }
            }
          }
          else
          {
            // A paired unit must match the stored VIN byte for byte over the length read from the
            // ECM; any difference fails the unlock.
            for (cnt = 0; cnt < (getVINFromECMMsg[0].RawBytes.Length); cnt++)
            {
              if (getVINMsg[0].RawBytes[cnt] != getVINFromECMMsg[0].RawBytes[cnt])
              {
                DAQControl ctlMsgOn = new DAQControl(true);
                _bridge.SendBlockingMessage(ctlMsgOn);
                return false;
              }
            }
          }
        }
        else
        {
          DAQControl ctlMsgOn = new DAQControl(true);
          _bridge.SendBlockingMessage(ctlMsgOn);
          return false;
        }
      }

      // A type already unlocked in this session is not asked about again.
      if (_isUnlockedDict[lockType])
      {
        success = true;
      }
      else
      {
        if (IsLockedOnECM(lockType))
        {
          // The default all-zero key counts as no key and leads to the user prompt.
          byte[] key = new byte[4];

          switch (lockType)
          {
            case LockType.Calibration:
              // A key from the strategy comes before one entered by the user; other lock types
              // have no stored key.
              if (Functions.NonZeroArray(Config.Instance.CalibrationKeyByStrategy))
              {
                key = Config.Instance.CalibrationKeyByStrategy;
              }
              else if (Functions.NonZeroArray(Config.Instance.CalibrationKeyByUser))
              {
                key = Config.Instance.CalibrationKeyByUser;
              }

              break;
          }

          if (Functions.NonZeroArray(key))
          {
            success = SendUnlockMessage(key);
          }
          else
          {
            success = PromptToUnlock(lockType);
          }
        }
        else
        {
          success = true;
        }
      }

      // The result is cached both ways, so after a failure the next call tries again rather than
      // returning the cache.
      _isUnlockedDict[lockType] = success;

      if (Config.Instance.ECMVINAddress != UInt32.MaxValue)
      {
        // DAQ was turned off for the pairing check above.
        _bridge.SendBlockingMessage(new DAQControl(true));
      }

      return success;
    }

    /// <summary>
    /// Ask the ECM whether or not a lock type is locked.
    /// </summary>
    /// <param name="lockType">The lock type to ask about.</param>
    /// <returns><see langword="true"/> if the type is locked on the ECM; otherwise <see langword="false"/>.</returns>
    private bool IsLockedOnECM(LockType lockType)
    {
      // Treated as locked unless the ECM clearly answers NotLocked; a missing or failed reply
      // counts as locked.
      bool locked = true;

      // For IsKW configurations the query is skipped and the type counts as unlocked.
      if (Config.Instance.IsKW)
      {
        locked = false;
      }
      else
      {
        GetLockStatusMessage statusMsg = new GetLockStatusMessage();
        statusMsg.AddParameter(new MessageParameter(LOCK_PARAM_ID, new byte[] { (byte)lockType }, 0U));

        _bridge.SendBlockingMessage(statusMsg);

        ILockStatusResponse response = statusMsg.Response as ILockStatusResponse;

        if (response != null && response.Success && response.ProtectionStatus == LockStatus.NotLocked)
        {
          locked = false;
        }
      }

      return locked;
    }

    /// <summary>
    /// Request the the user enters a key to unlock.
    /// </summary>
    /// <param name="lockType">The lock type to enter a key.</param>
    /// <returns><see langword="true"/> if the type could be unlocked; otherwise <see langword="false"/>.</returns>
    private bool PromptToUnlock(LockType lockType)
    {
      bool keyRefused = true;
      int unlockAttempts = 0;

      // So the user has time to enter the key
      DAQManager.AreDAQBroadcastTimeoutsActive = false;

      while (keyRefused && unlockAttempts < MAX_UNLOCK_ATTEMPTS)
      {
        byte[] ecmKey;

        using (LockKeyForm lockKeyForm = new LockKeyForm(lockType))
        {
          if (lockKeyForm.ShowDialog() != DialogResult.OK)
          {
            // Cancelling ends the prompt; with no key accepted the method returns false.
            break;
          }

          ecmKey = lockKeyForm.ECMKey;
        }

        keyRefused = !SendUnlockMessage(ecmKey);
        ++unlockAttempts;
      }

      DAQManager.AreDAQBroadcastTimeoutsActive = true;

      return !keyRefused;
    }

    /// <summary>
    /// Sends an unlock message with the given key.
    /// </summary>
    /// <param name="key">The key to unlock with.</param>
    /// <returns><see langword="true"/> if the ECM accepted the key; otherwise <see langword="false"/>.</returns>
    private bool SendUnlockMessage(byte[] key)
    {
      bool success = false;

      UnlockMessage unlockMessage = new UnlockMessage();
      unlockMessage.AddParameter(new MessageParameter(LOCK_PARAM_ID, key, 0U));

      _bridge.SendBlockingMessage(unlockMessage);

      // The transport must succeed and the ECM must return code 0; anything else counts as a
      // refused key.
      if (unlockMessage.Response != null && unlockMessage.Response.Success && unlockMessage.Response.CommandReturnCode == 0)
      {
        success = true;
      }

      return success;
    }
  }
}
