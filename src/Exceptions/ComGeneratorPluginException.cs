/*
 * Exception carrying a RawMessage: the base class receives its text from GetMessageText(), while
 * ErrorMessage keeps the whole message for later use.
 */
using torneTec.SystemDesk.Core;
using System;

namespace torneTec.SystemDesk.Plugins.BasicSw.ComGeneratorPlugin.Exceptions;

#pragma warning disable CA1032
[Serializable]
public class ComGeneratorPluginException : Core.Exceptions.BaseException
{
    public ComGeneratorPluginException(RawMessage message) : base(message.GetMessageText())
    {
        ErrorMessage = message;
    }

    public RawMessage ErrorMessage { get; set; }
}
