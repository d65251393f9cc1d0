/*
 * Checks the three resource classes by reflection and checks how the library's code uses them.
 * Each constant in ResourceNames must have a non-empty text and a same-named MessageKeys property
 * whose key carries that name and points at that class's ResourceManager. Two tests check rendered
 * texts in use: a trace handler receives the text with its severity, and a run-structure error
 * carries the resource text. The last test scans the library's sources for uses of each key and
 * checks that each call passes enough arguments for the text's highest placeholder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using Qiagen.ApplicationFramework.Foundation.Exceptions;
using Ralsatra.ApplicationFramework.Internationalization;
using SelmeRa.RGQDeviceController.Common;
using SelmeRa.RGQDeviceController.Common.Types;
using SelmeRa.RGQDeviceController.Device;
using SelmeRa.RGQDeviceController.Device.Mock;
using SelmeRa.RGQDeviceController.Engine.Run;
using SelmeRa.RGQDeviceController.Resources;
using Xunit;

namespace SelmeRa.RGQDeviceController.Tests
{
    public class ResourceTests
    {
        private static readonly Type[] ResourceClasses = { typeof(LogMessages), typeof(ErrorMessages), typeof(TechnicalMessages) };

        private static ResourceManager ResourceManagerOf(Type resourceClass)
        {
            // Reads the static ResourceManager property of the resource class; for a class without
            // one, GetProperty returns null and this call throws.
            return (ResourceManager)resourceClass.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void EveryDeclaredKeyHasATextAndAnInitialisedMessageKey()
        {
            foreach (var resourceClass in ResourceClasses)
            {
                var resourceManager = ResourceManagerOf(resourceClass);
                // Only constant fields count as resource names.
                var names = resourceClass.GetNestedType("ResourceNames").GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.IsLiteral)
                    .Select(f => (string)f.GetRawConstantValue())
                    .ToList();
                Assert.NotEmpty(names);
                Assert.All(names, name => Assert.False(string.IsNullOrEmpty(resourceManager.GetString(name)), resourceClass.Name + "." + name));

                var keys = resourceClass.GetNestedType("MessageKeys").GetProperties(BindingFlags.Public | BindingFlags.Static)
                    .Select(p => new { p.Name, Key = (MessageKey)p.GetValue(null) })
                    .ToList();
                // Comparing the sorted lists catches both a key without a name and a name without
                // a key.
                Assert.Equal(names.OrderBy(n => n), keys.Select(k => k.Name).OrderBy(n => n));
                Assert.All(keys, k => Assert.True(k.Key != null && k.Key.Name == k.Name && k.Key.ResourceManager == resourceManager, resourceClass.Name + ".MessageKeys." + k.Name));
            }
        }

        [Fact]
        public void DeviceLogsTheRenderedTextWithItsSeverityThroughTraceSupport()
        {
            var expected = LogMessages.ResourceManager.GetString("SelmeRaQ_Info_CreatingNewInstance_msg");
            var received = new ManualResetEvent(false);
            // The handler sets the event only for an Info message whose text equals the resource
            // text exactly, so the rendered message, not just its key, must reach it.
            var log = new TraceSupport((severity, message) =>
            {
                if (severity == TraceSeverity.Info && message == expected)
                {
                    received.Set();
                }
            });

            // Creating the simulator is enough to log the creating-new-instance message.
            new Simulator(log);

            Assert.True(received.WaitOne(TimeSpan.FromSeconds(10)), "The handler did not receive the Info text \"" + expected + "\".");
        }

        [Fact]
        public void MeltOverSeveralChannelsWithTheSourceKeptOnThrowsTheResourceText()
        {
            var channels = new[]
            {
                new Channel("Green", new Source(1, "470nm"), new Detector(1, "510nm")),
                new Channel("Yellow", new Source(2, "530nm"), new Detector(2, "557nm")),
            };

            var ex = Assert.Throws<QiagenException>(() => RunStructure.CreateInstance().AddMelt(60, 95, 1, TimeSpan.FromSeconds(5), channels, new[] { 1 }, 1, true, 95, false));

            Assert.Equal(ErrorMessages.RunstructureException_MultipleChannelsWithKeepLEDOn_msg, ex.Message);
        }

        /// <summary>
        /// Every placeholder of a text must be filled by each call that uses the key: counted in the library's
        /// sources, the arguments that follow the key in the call around it (a message or a string.Format);
        /// a key used any other way gets no arguments. Keys no code uses are left out.
        /// </summary>
        [Fact]
        public void EveryPlaceholderIsFilledByEveryCallSite()
        {
            var texts = new Dictionary<string, string>();
            foreach (var resourceClass in ResourceClasses)
            {
                foreach (var name in resourceClass.GetNestedType("ResourceNames").GetFields().Where(f => f.IsLiteral).Select(f => (string)f.GetRawConstantValue()))
                {
                    texts[name] = ResourceManagerOf(resourceClass).GetString(name);
                }
            }

            var arguments = new Dictionary<string, int>();
            // Generated Designer files and build output under obj are skipped, so only written
            // code is counted.
            var sources = Directory.GetFiles(Path.Combine(RepositoryRoot(), "src"), "*.cs", SearchOption.AllDirectories)
                .Where(f => !f.EndsWith("Designer.cs", StringComparison.Ordinal) && !f.Contains(Path.DirectorySeparatorChar + "obj" + Path.DirectorySeparatorChar));
            // The replacement matches string literals, character literals, line comments and block
            // comments in the order it meets them; literals shrink to "" or ' ' so the parentheses
            // and commas inside them no longer count, and comments become a space.
            foreach (var file in sources)
            {
                // Comments out, string and character literals emptied: what is left is code.
                var code = Regex.Replace(File.ReadAllText(file), @"""(?:\\.|[^""\\\n])*""|'(?:\\.|[^'\\\n])+'|//[^\n]*|/\*.*?\*/", m => m.Value[0] == '"' ? "\"\"" : m.Value[0] == '\'' ? "' '" : " ", RegexOptions.Singleline);
                // The lookbehind and \b make each match a whole identifier, so a key that is a
                // prefix of another is not counted inside it.
                foreach (Match use in Regex.Matches(code, @"(?<!\w)(" + string.Join("|", texts.Keys) + @")\b"))
                {
                    var count = ArgumentsAfter(code, use.Index);
                    int known;
                    // The smallest count over all uses wins: a key passed two arguments in one
                    // call and none elsewhere gets 0.
                    arguments[use.Value] = arguments.TryGetValue(use.Value, out known) ? Math.Min(known, count) : count;
                }
            }

            Assert.NotEmpty(arguments);
            foreach (var use in arguments)
            {
                // The highest placeholder index, or -1 when there is none; "{0} and {1}" gives 1
                // and so needs at least two arguments.
                var highest = Regex.Matches(texts[use.Key], @"\{(\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).DefaultIfEmpty(-1).Max();
                Assert.True(highest < use.Value, string.Format("{0} uses {{{1}}} but a call passes {2} argument(s).", use.Key, highest, use.Value));
            }
        }

        /// <summary>The number of arguments after the one at <paramref name="position"/> in the enclosing message or format call, else 0.</summary>
        private static int ArgumentsAfter(string code, int position)
        {
            // Scans backwards for the parenthesis that encloses the key: depth counts the closing
            // parentheses passed, and depth-- == 0 stops only at an opening parenthesis with none
            // left to match.
            var depth = 0;
            var open = position;
            while (--open >= 0 && !(code[open] == '(' && depth-- == 0))
            {
                if (code[open] == ')')
                {
                    depth++;
                }
                else if (depth == 0 && (code[open] == ';' || code[open] == '{' || code[open] == '}'))
                {
                    // A semicolon or a brace at depth 0 means the key is not inside a call, so it
                    // gets no arguments.
                    return 0;
                }
            }

            // Up to 100 characters before the parenthesis must end in a RalsatraMessage or
            // QiagenMessage constructor or in a Format call; any other callee counts as 0
            // arguments.
            var callee = open < 0 ? string.Empty : code.Substring(Math.Max(0, open - 100), Math.Min(open, 100));
            if (!Regex.IsMatch(callee, @"(new\s+[\w.]*(RalsatraMessage|QiagenMessage)|\bFormat)\s*$"))
            {
                return 0;
            }

            var after = 0;
            depth = 0;
            // Walks forward from the key, counting commas at depth 0 until the closing parenthesis
            // drops depth below 0: for new RalsatraMessage(Keys.X, a, f(b, c)) the count is 2.
            for (var i = position; depth >= 0; i++)
            {
                var c = code[i];
                if (c == '(' || c == '[' || c == '{')
                {
                    depth++;
                }
                else if (c == ')' || c == ']' || c == '}')
                {
                    depth--;
                }
                else if (c == ',' && depth == 0)
                {
                    after++;
                }
            }

            return after;
        }

        private static string RepositoryRoot([CallerFilePath] string path = null)
        {
            // CallerFilePath gives this file's path at build time; two levels above its folder is
            // the repository root, so the sources must be present there when the tests run.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(path), "..", ".."));
        }
    }
}
