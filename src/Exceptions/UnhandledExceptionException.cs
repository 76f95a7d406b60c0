using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// BaseException subclass with no state; the third constructor keeps a caught exception as
/// innerException, so the original error stays attached.
/// </summary>
public class UnhandledExceptionException : Core.Exceptions.BaseException
{
    public UnhandledExceptionException()
    {
    }


    public UnhandledExceptionException(string message) : base(message)
    {
    }


    public UnhandledExceptionException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
