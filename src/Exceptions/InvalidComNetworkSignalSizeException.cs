using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Exception type deriving from BaseException with no extra members; its empty, message and
/// message-plus-cause constructors delegate directly to the base.
/// </summary>
public class InvalidComNetworkSignalSizeException : Core.Exceptions.BaseException
{
    public InvalidComNetworkSignalSizeException()
    {
    }


    public InvalidComNetworkSignalSizeException(string message) : base(message)
    {
    }


    public InvalidComNetworkSignalSizeException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
