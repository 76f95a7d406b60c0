using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// BaseException subclass without state, providing the empty, message and
/// message-with-inner-exception constructors, each delegating directly to the base class.
/// </summary>
public class OverwriteComConfigurationException : Core.Exceptions.BaseException
{
    public OverwriteComConfigurationException()
    {
    }


    public OverwriteComConfigurationException(string message) : base(message)
    {
    }


    public OverwriteComConfigurationException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
