using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

/// <summary>
/// Stateless BaseException subclass; every constructor hands its arguments unchanged to the base,
/// so only the type carries meaning.
/// </summary>
public class InvalidComSignalNameException : Core.Exceptions.BaseException
{
    public InvalidComSignalNameException()
    {
    }


    public InvalidComSignalNameException(string message) : base(message)
    {
    }


    public InvalidComSignalNameException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
