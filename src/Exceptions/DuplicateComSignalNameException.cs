/*
 * Exception type deriving from BaseException that adds no state; its three constructors forward
 * nothing, a message, or a message and a cause.
 */
using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

public class DuplicateComSignalNameException : Core.Exceptions.BaseException
{
    public DuplicateComSignalNameException()
    {
    }


    public DuplicateComSignalNameException(string message) : base(message)
    {
    }


    public DuplicateComSignalNameException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
