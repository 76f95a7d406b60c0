using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Exception type deriving from BaseException with no state; each of its three constructors
/// delegates directly to the base.
/// </summary>
public class TwoCyclicTimingsException : Core.Exceptions.BaseException
{
    public TwoCyclicTimingsException()
    {
    }


    public TwoCyclicTimingsException(string message) : base(message)
    {
    }


    public TwoCyclicTimingsException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
