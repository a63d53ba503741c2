/*
 * Keeps three process-wide registries: data consumers, data-view consumers and fault-code
 * consumers. Each list has its own Register, Has, UnRegister and Clear methods, and each of those
 * locks only that list. Registering the same instance twice leaves one entry, and unregistering
 * one that is absent does nothing.
 */
namespace FENNORIO.Communications
{
  using System;
  using System.Collections.Generic;
  using FENNORIO.Interfaces;

  public static class Consumer
  {
    // Implementation
    private static List<IDataConsumer> _dataConsumers = new List<IDataConsumer>();
    /// <summary>
    /// Holds the same interface type as _dataConsumers but is a separate list, so one object can be
    /// in either, both or neither.
    /// </summary>
    private static List<IDataConsumer> _dataViewConsumers = new List<IDataConsumer>();
    private static List<IFaultCodeConsumer> _faultCodeConsumers = new List<IFaultCodeConsumer>();

    /// <summary>
    /// Returns a new array, so later registrations or removals do not change an array already
    /// handed out.
    /// </summary>
    public static IDataConsumer[] DataConsumers
    {
      get { return _dataConsumers.ToArray(); }
    }

    public static IDataConsumer[] DataViewConsumers
    {
      get { return _dataViewConsumers.ToArray(); }
    }

    public static IFaultCodeConsumer[] FaultCodeConsumers
    {
      get { return _faultCodeConsumers.ToArray(); }
    }

    public static void RegisterDataConsumer(IDataConsumer dataConsumer)
    {
      lock (_dataConsumers)
      {
        // Contains uses the element's equality, so an instance already present, or one equal to
        // it, is not added again.
        if (!_dataConsumers.Contains(dataConsumer))
        {
          _dataConsumers.Add(dataConsumer);
        }
      }
    }

    public static void RegisterDataViewConsumer(IDataConsumer dataViewConsumer)
    {
      lock (_dataViewConsumers)
      {
        if (!_dataViewConsumers.Contains(dataViewConsumer))
        {
          _dataViewConsumers.Add(dataViewConsumer);
        }
      }
    }

    public static void RegisterFaultCodeConsumer(IFaultCodeConsumer faultCodeConsumer)
    {
      lock (_faultCodeConsumers)
      {
        if (!_faultCodeConsumers.Contains(faultCodeConsumer))
        {
          _faultCodeConsumers.Add(faultCodeConsumer);
        }
      }
    }

    public static bool HasDataConsumer(IDataConsumer dataConsumer)
    {
      lock (_dataConsumers)
      {
        return _dataConsumers.Contains(dataConsumer);
      }
    }

    public static bool HasDataViewConsumer(IDataConsumer dataViewConsumer)
    {
      lock (_dataViewConsumers)
      {
        return _dataViewConsumers.Contains(dataViewConsumer);
      }
    }

    public static bool HasFaultCodeConsumer(IFaultCodeConsumer faultCodeConsumer)
    {
      lock (_faultCodeConsumers)
      {
        return _faultCodeConsumers.Contains(faultCodeConsumer);
      }
    }

    public static void UnRegisterDataConsumer(IDataConsumer dataConsumer)
    {
      lock (_dataConsumers)
      {
        // Remove deletes only the first match, and if the consumer is not registered it returns
        // false without throwing.
        _dataConsumers.Remove(dataConsumer);
      }
    }

    public static void UnRegisterDataViewConsumer(IDataConsumer dataViewConsumer)
    {
      lock (_dataViewConsumers)
      {
        _dataViewConsumers.Remove(dataViewConsumer);
      }
    }

    public static void UnRegisterFaultCodeConsumer(IFaultCodeConsumer faultCodeConsumer)
    {
      lock (_faultCodeConsumers)
      {
        _faultCodeConsumers.Remove(faultCodeConsumer);
      }
    }

    /// <summary>
    /// Empties only the data consumer list; the data-view and fault-code lists are cleared by their
    /// own methods.
    /// </summary>
    public static void ClearDataConsumers()
    {
      lock (_dataConsumers)
      {
        _dataConsumers.Clear();
      }
    }

    public static void ClearDataViewConsumers()
    {
      lock (_dataViewConsumers)
      {
        _dataViewConsumers.Clear();
      }
    }

    public static void ClearFaultCodeConsumers()
    {
      lock (_faultCodeConsumers)
      {
        _faultCodeConsumers.Clear();
      }
    }
  }
}
