using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Stateless exception type deriving from BaseException, whose three constructors forward empty,
/// message-only or message-and-cause arguments to the base.
/// </summary>
public class IPduInTwoGroupsException : Core.Exceptions.BaseException
{
    public IPduInTwoGroupsException()
    {
    }


    public IPduInTwoGroupsException(string message) : base(message)
    {
    }


    public IPduInTwoGroupsException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
