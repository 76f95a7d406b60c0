/*
 * BaseException subclass without added members; its three constructors let callers supply nothing,
 * a message, or a message plus an inner exception.
 */
using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

public class GenerateComStartedException : Core.Exceptions.BaseException
{
    public GenerateComStartedException()
    {
    }


    public GenerateComStartedException(string message) : base(message)
    {
    }


    public GenerateComStartedException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
