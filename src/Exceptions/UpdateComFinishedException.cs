using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Exception type deriving from BaseException that adds no fields; all constructors pass their
/// arguments unchanged to the base.
/// </summary>
public class UpdateComFinishedException : Core.Exceptions.BaseException
{
    public UpdateComFinishedException()
    {
    }


    public UpdateComFinishedException(string message) : base(message)
    {
    }


    public UpdateComFinishedException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
