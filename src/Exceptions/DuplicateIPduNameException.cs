/*
 * Stateless BaseException subclass; each constructor passes its arguments straight to the matching
 * base constructor, and callers tell it apart only by its type.
 */
using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

public class DuplicateIPduNameException : Core.Exceptions.BaseException
{
    public DuplicateIPduNameException()
    {
    }


    public DuplicateIPduNameException(string message) : base(message)
    {
    }


    public DuplicateIPduNameException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
