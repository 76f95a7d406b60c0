using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Stateless BaseException subclass offering the empty, message and message-with-cause
/// constructors, so callers distinguish it only by its type.
/// </summary>
public class TwoEventControlledTimingsException : Core.Exceptions.BaseException
{
    public TwoEventControlledTimingsException()
    {
    }


    public TwoEventControlledTimingsException(string message) : base(message)
    {
    }


    public TwoEventControlledTimingsException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
