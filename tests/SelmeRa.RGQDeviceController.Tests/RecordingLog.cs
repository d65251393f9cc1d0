/*
 * Keeps every message it is given as a severity and message pair in one list. The list is locked
 * for each add and each query, because the engine and the simulator log from their own threads
 * while tests poll. Debug is stored as Verbose, so tests look for debug messages under that
 * severity. Contains matches severity and key name, while Find matches the key alone across all
 * severities.
 */
using System.Collections.Generic;
using System.Linq;
using Ralsatra.ApplicationFramework.Internationalization;
using SelmeRa.RGQDeviceController.Common;

namespace SelmeRa.RGQDeviceController.Tests
{
    /// <summary>
    /// An <see cref="ILog"/> of the tests' own that keeps the messages it is given, unrendered.
    /// </summary>
    internal class RecordingLog : ILog
    {
        private readonly List<KeyValuePair<TraceSeverity, RalsatraMessage>> messages = new List<KeyValuePair<TraceSeverity, RalsatraMessage>>();

        public string InstrumentScopeIdentifier { get; set; }

        public string PortName { get; set; }

        public bool Contains(TraceSeverity severity, string key)
        {
            lock (messages)
            {
                // Matching on the key's name lets tests pass the resource name as a plain string.
                return messages.Any(m => m.Key == severity && m.Value.Key.Name == key);
            }
        }

        public RalsatraMessage[] Find(MessageKey key)
        {
            lock (messages)
            {
                // Ignores severity, so a key logged several times returns every one of its
                // messages, in the order they were logged.
                return messages.Where(m => m.Value.Key == key).Select(m => m.Value).ToArray();
            }
        }

        public void Debug(RalsatraMessage message) { Add(TraceSeverity.Verbose, message); }

        public void Info(RalsatraMessage message) { Add(TraceSeverity.Info, message); }

        public void Warn(RalsatraMessage message) { Add(TraceSeverity.Warn, message); }

        public void Error(RalsatraMessage message) { Add(TraceSeverity.Error, message); }

        public void Fatal(RalsatraMessage message) { Add(TraceSeverity.Fatal, message); }

        private void Add(TraceSeverity severity, RalsatraMessage message)
        {
            lock (messages)
            {
                messages.Add(new KeyValuePair<TraceSeverity, RalsatraMessage>(severity, message));
            }
        }
    }
}
