using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Exception deriving from BaseException without added members; its three constructors forward no
/// arguments, a message, or a message plus cause.
/// </summary>
public class TwoIPduTriggeringsException : Core.Exceptions.BaseException
{
    public TwoIPduTriggeringsException()
    {
    }


    public TwoIPduTriggeringsException(string message) : base(message)
    {
    }


    public TwoIPduTriggeringsException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
