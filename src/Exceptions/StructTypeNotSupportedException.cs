using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// BaseException subclass adding no fields, whose three constructors forward empty, message-only or
/// message-and-inner-exception arguments to the base.
/// </summary>
public class StructTypeNotSupportedException : Core.Exceptions.BaseException
{
    public StructTypeNotSupportedException()
    {
    }


    public StructTypeNotSupportedException(string message) : base(message)
    {
    }


    public StructTypeNotSupportedException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
