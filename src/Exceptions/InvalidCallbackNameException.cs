using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// BaseException subclass with no state of its own; the third constructor keeps a caught exception
/// as innerException alongside the message.
/// </summary>
public class InvalidCallbackNameException : Core.Exceptions.BaseException
{
    public InvalidCallbackNameException()
    {
    }


    public InvalidCallbackNameException(string message) : base(message)
    {
    }


    public InvalidCallbackNameException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
