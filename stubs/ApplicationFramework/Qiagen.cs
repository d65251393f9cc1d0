// Replacement for the maker's Qiagen application framework (Qiagen.ApplicationFramework.*),
// which cannot be had: only the members the library calls, written from its callers.
namespace Qiagen.ApplicationFramework.Internationalization
{
    using System;
    using System.Resources;

    public class MessageKey : Ralsatra.ApplicationFramework.Internationalization.MessageKey
    {
        public MessageKey(ResourceManager resourceManager, string name, int id)
            : base(resourceManager, name, id)
        {
        }
    }

    public class QiagenMessage : Ralsatra.ApplicationFramework.Internationalization.RalsatraMessage
    {
        public QiagenMessage(Ralsatra.ApplicationFramework.Internationalization.MessageKey key, params object[] args)
            : base(key, args)
        {
        }
    }

    public static class StringFormatter
    {
        /// <summary>Formats with the given culture; a text without arguments is returned as it is.</summary>
        public static string Format(IFormatProvider provider, string format, params object[] args)
        {
            return args == null || args.Length == 0 ? format : string.Format(provider, format, args);
        }
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Exceptions
{
    using System;
    using Qiagen.ApplicationFramework.Internationalization;

    public class QiagenException : Exception
    {
        public QiagenException(QiagenMessage message)
            : base(message.ToStringUI())
        {
        }
    }
}

namespace Qiagen.ApplicationFramework.Foundation.Events
{
    /// <summary>Base of the events published through the framework's event aggregator.</summary>
    public abstract class EventAggregatorEventBase<TPayload>
    {
    }
}
