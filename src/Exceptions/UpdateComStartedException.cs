using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Stateless BaseException subclass whose constructors accept nothing, a message, or a message with
/// an inner exception.
/// </summary>
public class UpdateComStartedException : Core.Exceptions.BaseException
{
    public UpdateComStartedException()
    {
    }


    public UpdateComStartedException(string message) : base(message)
    {
    }


    public UpdateComStartedException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
