/*
 * Exception type with no fields of its own, deriving from BaseException, offering the empty,
 * message and message-with-inner-exception constructors.
 */
using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

public class GenerateComFinishedException : Core.Exceptions.BaseException
{
    public GenerateComFinishedException()
    {
    }


    public GenerateComFinishedException(string message) : base(message)
    {
    }


    public GenerateComFinishedException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
