/*
 * Collects every resource key the SelreLin sources look up and checks each language dictionary
 * against that set. Keys are gathered with four code patterns over .cs files and the
 * DynamicResource/StaticResource markup over .xaml files, skipping obj, bin and the language
 * folder. Keys that App.xaml defines itself are then removed from the set. Dictionary loads one
 * language file, fails on repeated keys and maps each key to its text. A second theory checks that
 * caption pairs the code compares as text differ within each language. All paths are found by
 * walking up from the test output folder to the one that holds SelreLin.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace SelreLin.Tests
{
    /// <summary>
    /// The language dictionaries SelreLin/Resource/Language/*.xaml, read as data, against the
    /// keys the SelreLin sources look up (TryFindResource(key).ToString() throws on a missing key).
    /// </summary>
    public class LanguageTests
    {
        /// <summary>
        /// The XAML language namespace, under which each entry's Key attribute sits.
        /// </summary>
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        /// <summary>
        /// Group 1 of each pattern is the key. The last pattern handles
        /// FindResource(nameof(Type.Member)) and captures only the member name after the dot.
        /// </summary>
        private static readonly Regex[] CodeLookups =
        {
            new Regex(@"FindResource\(\s*""([^""]+)""\s*\)"),
            new Regex(@"SetResourceReference\([^,]+,\s*""([^""]+)""\s*\)"),
            new Regex(@"GetResourceString\(\s*""([^""]+)""\s*\)"),
            new Regex(@"FindResource\(\s*nameof\(\w+\.(\w+)\)\s*\)"),
        };

        /// <summary>
        /// Captures the token after DynamicResource or StaticResource up to a space or the closing
        /// brace; for example {DynamicResource StartRound} gives StartRound.
        /// </summary>
        private static readonly Regex XamlLookup = new Regex(@"\{(?:DynamicResource|StaticResource)\s+([^}\s]+)\s*\}");

        private static string AppDir()
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Moves to the parent folder until one directly contains a SelreLin folder.
            while (!Directory.Exists(Path.Combine(dir.FullName, "SelreLin")))
            {
                dir = dir.Parent;
            }
            return Path.Combine(dir.FullName, "SelreLin");
        }

        private static IEnumerable<string> Sources(string pattern)
        {
            // The pattern accepts either slash. It drops build output, and it drops the
            // dictionaries themselves so that their own entries do not count as lookups.
            return Directory.EnumerateFiles(AppDir(), pattern, SearchOption.AllDirectories)
                .Where(f => !Regex.IsMatch(f, @"[\\/](obj|bin)[\\/]|[\\/]Resource[\\/]Language[\\/]"));
        }

        private static Dictionary<string, string> Dictionary(string language)
        {
            XDocument doc = XDocument.Load(Path.Combine(AppDir(), "Resource", "Language", language + ".xaml"));
            List<XElement> entries = doc.Root.Elements().ToList();
            // A missing Key attribute casts to null.
            List<string> keys = entries.Select(e => (string)e.Attribute(Xaml + "Key")).ToList();
            // A key given twice makes the dictionary fail to load.
            Assert.Equal(keys.Count, keys.Distinct().Count());
            // ToDictionary would also throw on a repeated key, but the check above reports that
            // case first as an assertion.
            return entries.ToDictionary(e => (string)e.Attribute(Xaml + "Key"), e => e.Value);
        }

        [Theory]
        [InlineData("ZH")]
        [InlineData("EN")]
        [InlineData("RU")]
        [InlineData("ES")]
        [InlineData("KO")]
        public void DictionaryDefinesEveryKeyTheCodeLooksUp(string language)
        {
            HashSet<string> wanted = new HashSet<string>();
            foreach (string file in Sources("*.cs"))
            {
                string text = File.ReadAllText(file);
                foreach (Regex lookup in CodeLookups)
                {
                    // Every match adds its group 1; the HashSet keeps each key once.
                    wanted.UnionWith(lookup.Matches(text).Select(m => m.Groups[1].Value));
                }
            }
            foreach (string file in Sources("*.xaml"))
            {
                wanted.UnionWith(XamlLookup.Matches(File.ReadAllText(file)).Select(m => m.Groups[1].Value));
            }
            // Keys the application resources define themselves (the ButtonStyle style).
            XDocument app = XDocument.Load(Path.Combine(AppDir(), "src", "App.xaml"));
            // Elements without a Key attribute give null and are filtered out before the keys are
            // removed from the set.
            wanted.ExceptWith(app.Descendants().Select(e => (string)e.Attribute(Xaml + "Key")).Where(k => k != null));

            Dictionary<string, string> dictionary = Dictionary(language);

            // If the scan found nothing, for example because AppDir resolved to the wrong folder,
            // the set would be empty and the next check would pass on nothing. StartRound must
            // therefore be among the keys found.
            Assert.Contains("StartRound", wanted);
            // Missing keys are sorted so that the failure message lists them in a fixed order.
            Assert.Empty(wanted.Where(k => !dictionary.ContainsKey(k)).OrderBy(k => k));
            Assert.Empty(dictionary.Where(e => string.IsNullOrWhiteSpace(e.Value)).Select(e => e.Key));
        }

        /// <summary>
        /// The buttons toggle by comparing their caption with one of two resources, and the winner
        /// is told apart by comparing text with Blue, Red and TieResult: each pair must differ.
        /// </summary>
        [Theory]
        [InlineData("ZH")]
        [InlineData("EN")]
        [InlineData("RU")]
        [InlineData("ES")]
        [InlineData("KO")]
        public void CaptionsTheCodeComparesDiffer(string language)
        {
            Dictionary<string, string> dictionary = Dictionary(language);
            string[][] pairs =
            {
                new[] { "StartRound", "EndRound" },
                new[] { "StopMatch", "ContinueMatch" },
                new[] { "KyeShi", "EndKyeShi" },
                new[] { "OpenFullScreen", "CloseFullScreen" },
                new[] { "NextStep", "Login_ok" },
                new[] { "Blue", "Red" },
                new[] { "Blue", "TieResult" },
                new[] { "Red", "TieResult" },
            };
            foreach (string[] pair in pairs)
            {
                // The indexer throws if either key of a pair is absent from this language.
                Assert.NotEqual(dictionary[pair[0]], dictionary[pair[1]]);
            }
        }
    }
}
