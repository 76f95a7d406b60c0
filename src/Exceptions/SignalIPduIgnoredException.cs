using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Stateless exception deriving from BaseException; the message-and-cause constructor lets a caught
/// exception travel along as its inner exception.
/// </summary>
public class SignalIPduIgnoredException : Core.Exceptions.BaseException
{
    public SignalIPduIgnoredException()
    {
    }


    public SignalIPduIgnoredException(string message) : base(message)
    {
    }


    public SignalIPduIgnoredException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
