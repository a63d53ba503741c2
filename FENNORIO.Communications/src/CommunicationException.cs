/*
 * Carries a CommunicationExceptionTypes category along with the usual message and inner exception,
 * so catch blocks can tell failures apart by kind.
 */
namespace FENNORIO.Communications
{
  using FENNORIO.Common;
  using System;

  public class CommunicationException : ApplicationException
  {
    private CommunicationExceptionTypes _ExceptionType;

    public CommunicationException(CommunicationExceptionTypes ExceptionType)
    {
      this.ExceptionType = ExceptionType;
    }

    public CommunicationException(CommunicationExceptionTypes ExceptionType, string message)
      : base(message)
    {
      this.ExceptionType = ExceptionType;
    }

    public CommunicationException(CommunicationExceptionTypes ExceptionType, string message, Exception innerException)
      : base(message, innerException)
    {
      this.ExceptionType = ExceptionType;
    }

    /// <summary>
    /// Each constructor sets this through the setter, and it stays publicly writable after
    /// construction.
    /// </summary>
    public CommunicationExceptionTypes ExceptionType
    {
      get { return _ExceptionType; }
      set { _ExceptionType = value; }
    }
  }
}
