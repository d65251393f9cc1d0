// Replacement for the maker's Ralsatra application framework (Ralsatra.ApplicationFramework.*),
// which cannot be had: only the members the library calls, written from its callers.
namespace Ralsatra.ApplicationFramework.Internationalization
{
    using System;
    using System.Globalization;
    using System.Resources;

    /// <summary>A message identifier: a resource text looked up by name, and a numeric id.</summary>
    public class MessageKey
    {
        public MessageKey(ResourceManager resourceManager, string name, int id)
        {
            ResourceManager = resourceManager;
            Name = name;
            Id = id;
        }

        public ResourceManager ResourceManager { get; private set; }

        public string Name { get; private set; }

        public int Id { get; private set; }
    }

    /// <summary>A message: a key and the arguments that fill its placeholders.</summary>
    public class RalsatraMessage
    {
        public RalsatraMessage(MessageKey key, params object[] args)
        {
            Key = key;
            Arguments = args ?? new object[0];
        }

        public MessageKey Key { get; private set; }

        public object[] Arguments { get; private set; }

        /// <summary>The key's resource text with the arguments filled in.</summary>
        public string ToStringUI()
        {
            var text = Key.ResourceManager.GetString(Key.Name, CultureInfo.CurrentUICulture);
            if (text == null)
            {
                throw new MissingManifestResourceException(Key.Name);
            }

            return Arguments.Length == 0 ? text : string.Format(CultureInfo.CurrentCulture, text, Arguments);
        }
    }

    /// <summary>Names the resource text that displays an enumeration member.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class EnumDisplayNameAttribute : Attribute
    {
        public EnumDisplayNameAttribute(string resourceKey, Type resourceType)
        {
            ResourceKey = resourceKey;
            ResourceType = resourceType;
        }

        public string ResourceKey { get; private set; }

        public Type ResourceType { get; private set; }
    }
}
