/*
 * Serializable exception deriving from BaseException that has only a message constructor, so no
 * cause can be chained through it.
 */
using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

[Serializable]
public class IDAllocationFailedException : Core.Exceptions.BaseException
{
    public IDAllocationFailedException(string message) : base(message)
    {
    }
}
