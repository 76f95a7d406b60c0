using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Exception type with no members beyond BaseException; its constructors pass nothing, a message,
/// or a message and cause.
/// </summary>
public class PropertyNotSetException : Core.Exceptions.BaseException
{
    public PropertyNotSetException()
    {
    }


    public PropertyNotSetException(string message) : base(message)
    {
    }


    public PropertyNotSetException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
