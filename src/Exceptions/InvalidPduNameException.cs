using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Exception deriving from BaseException that adds no fields; its three constructors cover no
/// message, a message, or a chained cause.
/// </summary>
public class InvalidPduNameException : Core.Exceptions.BaseException
{
    public InvalidPduNameException()
    {
    }


    public InvalidPduNameException(string message) : base(message)
    {
    }


    public InvalidPduNameException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
