// Stand-in for the host tool's API: messages, message contexts, services, result scopes and the
// small BSW helpers. Message texts live in the host's catalogue, which is not to be had, so a
// message is shown by its plug-in name, code, severity and parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core.Enumerations;
using torneTec.SystemDesk.Core.MessageHelper;
using HostStandIn;

namespace torneTec.SystemDesk.Core.MessageHelper
{
    public enum DialogResultCode
    {
        None,
        Yes,
        No,
        Ok,
        Cancel,
    }

    public interface IMessageForwarder
    {
        void RemoveContext();
    }
}

namespace torneTec.SystemDesk.Core.Enumerations
{
    public enum Severity
    {
        Information,
        Warning,
        Error,
    }

    public enum DialogFormat
    {
        EntityTreeIgnoreXep800,
        EntityPropertyGridOnly,
        EntityTreeIgnoreXep800Yes,
    }

    public enum LinkType
    {
        None,
        Entity,
    }

    public static class MessageHelper
    {
        public class ParameterLinkItem
        {
            public object Value { get; private init; }

            public string Name { get; private init; }

            public static ParameterLinkItem Create(LinkType linkType, object value) => new() { Value = value };

            public static ParameterLinkItem Create(LinkType linkType, string name, object value) =>
                new() { Value = value ?? name, Name = name };

            public override string ToString() => Name ?? Convert.ToString(Value, System.Globalization.CultureInfo.InvariantCulture) ?? "(null)";
        }
    }
}

namespace torneTec.SystemDesk.Core.Exceptions
{
    public class BaseException : Exception
    {
        public BaseException()
        {
        }

        public BaseException(string message) : base(message)
        {
        }

        public BaseException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}

namespace torneTec.SystemDesk.Core
{
    public class RawMessage
    {
        public string Plugin { get; private init; }

        public int Code { get; private init; }

        public Severity Severity { get; private init; }

        public List<Enumerations.MessageHelper.ParameterLinkItem> Parameters { get; } = new();

        public List<RawMessage> Children { get; } = new();

        public static RawMessage CreateMessage(string plugin, int category, int group, int code, Severity severity, DialogFormat format) =>
            new() { Plugin = plugin, Code = code, Severity = severity };

        public void AddParameter(Enumerations.MessageHelper.ParameterLinkItem parameter) => Parameters.Add(parameter);

        public void AddParameter(LinkType linkType, object entity, string name) =>
            Parameters.Add(Enumerations.MessageHelper.ParameterLinkItem.Create(linkType, name, entity));

        public void AddChild(RawMessage child) => Children.Add(child);

        public string GetMessageText() =>
            $"{Plugin} {Code} {Severity}: " + string.Join(", ", Parameters) + string.Concat(Children.Select(c => "; " + c.GetMessageText()));

        /// <summary>Writes the message to the host's message log.</summary>
        public SubmittedMessage Submit()
        {
            MessageLog.Entries.Add((MessageLog.Depth, this));
            return new SubmittedMessage(this);
        }

        public override string ToString() => GetMessageText();
    }

    public class SubmittedMessage(RawMessage message)
    {
        public RawMessage Message { get; } = message;

        /// <summary>Shows the message to the user and returns the answer.</summary>
        public DisplayedMessage Display()
        {
            MessageLog.Displayed.Add(Message);
            return new DisplayedMessage(MessageLog.Answer(Message));
        }

        /// <summary>Messages submitted from now on are children of this one, below every other context.</summary>
        public void SetAsRootContext()
        {
            MessageLog.Contexts.Clear();
            MessageLog.Contexts.Push(Message);
        }

        /// <summary>Messages submitted from now on are children of this one.</summary>
        public void SetAsContext() => MessageLog.Contexts.Push(Message);
    }

    public class DisplayedMessage(DialogResultCode dialogResult)
    {
        public DialogResultCode DialogResult { get; } = dialogResult;
    }

    public static class ServiceProvider
    {
        public static T TryGetService<T>() where T : class =>
            typeof(T) == typeof(IMessageForwarder) ? (T)(object)MessageLog.Forwarder : null;
    }
}

namespace HostStandIn
{
    using torneTec.SystemDesk.Core;

    /// <summary>The host's message window: submitted messages with their context depth, and the user's answers.</summary>
    public static class MessageLog
    {
        public static List<(int Depth, RawMessage Message)> Entries { get; } = new();

        public static List<RawMessage> Displayed { get; } = new();

        public static Stack<RawMessage> Contexts { get; } = new();

        public static int Depth => Contexts.Count;

        /// <summary>The user's answer to a displayed message.</summary>
        public static Func<RawMessage, DialogResultCode> Answer { get; set; } = _ => DialogResultCode.None;

        internal static IMessageForwarder Forwarder { get; } = new ContextForwarder();

        public static void Clear()
        {
            Entries.Clear();
            Displayed.Clear();
            Contexts.Clear();
            Answer = _ => DialogResultCode.None;
        }

        private class ContextForwarder : IMessageForwarder
        {
            public void RemoveContext()
            {
                if (Contexts.Count > 0)
                {
                    Contexts.Pop();
                }
            }
        }
    }
}
