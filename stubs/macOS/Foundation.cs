// Stand-in for the macOS frameworks that VPNClientForm uses (Foundation, AppKit, CoreGraphics,
// CoreAnimation, CoreFoundation), which no machine here has. Only the members the app calls, in
// plain C#: no window is drawn. Foundation.cs: objects, strings, the bundle and the user defaults.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Foundation
{
    [AttributeUsage(AttributeTargets.Class)]
    public class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class OutletAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Method)]
    public class ActionAttribute : Attribute
    {
        public ActionAttribute(string selector) { Selector = selector; }
        public string Selector { get; }
    }

    public class NSObject : IDisposable
    {
        public NSObject() { }
        public NSObject(IntPtr handle) { }

        public static NSObject FromObject(object value) => value as NSObject ?? new NSString(value?.ToString());

        public void BeginInvokeOnMainThread(Action action) => CoreFoundation.DispatchQueue.MainQueue.DispatchAsync(action);

        public void Dispose() { }
    }

    public class NSString : NSObject
    {
        readonly string value;

        public NSString(string value) { this.value = value ?? ""; }

        public static implicit operator string(NSString s) => s?.value;
        public static explicit operator NSString(string s) => s == null ? null : new NSString(s);

        public override string ToString() => value;
    }

    public class NSNotification : NSObject { }

    public class NSUrl : NSObject
    {
        readonly string url;

        public NSUrl(string url) { this.url = url; }
        public override string ToString() => url;
    }

    public class NSArray : NSObject
    {
        readonly NSObject[] items;

        NSArray(NSObject[] items) { this.items = items; }

        public static NSArray FromObjects(params object[] items) => new NSArray(items.Select(NSObject.FromObject).ToArray());

        public string[] ToStrings() => items.Select(i => i.ToString()).ToArray();

        // The description form Cocoa prints: ("en", "de") as one item a line.
        public override string ToString() => "(\n" + string.Join(",\n", items.Select(i => "    \"" + i + "\"")) + "\n)";
    }

    public class NSDictionary : NSObject
    {
        protected readonly Dictionary<string, object> values = new Dictionary<string, object>();

        internal NSDictionary(Dictionary<string, object> values) { this.values = values; }

        /// <summary>Alternating keys and values.</summary>
        public NSDictionary(object first, object second, params object[] args)
        {
            var all = new[] { first, second }.Concat(args).ToArray();
            for (int i = 0; i + 1 < all.Length; i += 2)
                values[all[i].ToString()] = all[i + 1];
        }

        public NSObject this[string key] => values.TryGetValue(key, out var v) ? NSObject.FromObject(v) : null;
    }

    public static class NSStringAttributeKey
    {
        public static readonly NSString UnderlineStyle = new NSString("NSUnderline");
        public static readonly NSString Link = new NSString("NSLink");
    }

    public enum NSUnderlineStyle { None = 0, Single = 1 }

    public class NSAttributedString : NSObject
    {
        public NSAttributedString(string value, NSDictionary attributes) { Value = value; Attributes = attributes; }
        public string Value { get; }
        public NSDictionary Attributes { get; }
    }

    public class NSMutableAttributedString : NSAttributedString
    {
        public NSMutableAttributedString(string value, NSDictionary attributes) : base(value, attributes) { }
    }

    public class NSProcessInfo : NSObject
    {
        public static NSProcessInfo ProcessInfo { get; } = new NSProcessInfo();
        public string[] Arguments => Environment.GetCommandLineArgs();
    }

    /// <summary>
    /// The app's bundle: the folder of the running program, with Info.plist beside it and the
    /// resources (storyboards, *.lproj strings, Assets.xcassets) in Resources/.
    /// </summary>
    public class NSBundle : NSObject
    {
        public static NSBundle MainBundle { get; } = new NSBundle(AppContext.BaseDirectory);

        readonly Dictionary<string, string> info = new Dictionary<string, string>();

        NSBundle(string path)
        {
            BundlePath = path;
            ResourcePath = Path.Combine(path, "Resources");
            var plist = Path.Combine(path, "Info.plist");
            if (File.Exists(plist))
            {
                var dict = XDocument.Load(plist).Root.Element("dict").Elements().ToList();
                for (int i = 0; i + 1 < dict.Count; i += 2)
                    info[dict[i].Value] = dict[i + 1].Value;
            }
        }

        public string BundlePath { get; }
        public string ResourcePath { get; }
        public string BundleIdentifier => info.GetValueOrDefault("CFBundleIdentifier");
        public string ExecutablePath => info.ContainsKey("CFBundleExecutable") ? Path.Combine(BundlePath, info["CFBundleExecutable"]) : null;
        public NSDictionary InfoDictionary => new NSDictionary(info.ToDictionary(p => p.Key, p => (object)p.Value));

        public NSObject ObjectForInfoDictionary(string key) => info.TryGetValue(key, out var v) ? new NSString(v) : null;

        Dictionary<string, string> strings;

        /// <summary>
        /// The text for key in Localizable.strings of the first of the user's languages that the
        /// bundle has, else of Base.lproj; the key itself when neither has it.
        /// </summary>
        public string GetLocalizedString(string key)
        {
            if (strings == null)
            {
                var languages = NSUserDefaults.StandardUserDefaults.Languages.Append("Base");
                var file = languages.Select(l => Path.Combine(ResourcePath, l + ".lproj", "Localizable.strings")).FirstOrDefault(File.Exists);
                strings = file == null ? new Dictionary<string, string>() :
                    Regex.Matches(File.ReadAllText(file), "\"((?:[^\"\\\\]|\\\\.)*)\"\\s*=\\s*\"((?:[^\"\\\\]|\\\\.)*)\"\\s*;")
                        .ToDictionary(m => Regex.Unescape(m.Groups[1].Value), m => Regex.Unescape(m.Groups[2].Value));
            }
            return strings.TryGetValue(key, out var text) ? text : key;
        }
    }

    /// <summary>
    /// The user's defaults, kept as JSON in ~/Library/Preferences/(bundle identifier).json.
    /// AppleLanguages starts from the user's UI culture.
    /// </summary>
    public class NSUserDefaults : NSObject
    {
        public static NSUserDefaults StandardUserDefaults { get; } = new NSUserDefaults();

        Dictionary<string, JsonElement> values;

        string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Library", "Preferences",
            (NSBundle.MainBundle.BundleIdentifier ?? "app") + ".json");

        Dictionary<string, JsonElement> Values => values ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
            : new Dictionary<string, JsonElement>();

        internal IEnumerable<string> Languages => Values.TryGetValue("AppleLanguages", out var v)
            ? v.EnumerateArray().Select(e => e.GetString()) : new[] { CurrentCultureLanguage };

        static string CurrentCultureLanguage => CultureInfo.CurrentUICulture.Name is { Length: > 0 } name ? name : "en";

        public NSObject ValueForKey(NSString key)
        {
            if (key == "AppleLanguages")
                return NSArray.FromObjects(Languages.ToArray());
            return Values.TryGetValue(key, out var v) ? new NSString(v.ToString()) : null;
        }

        public void SetValueForKey(NSObject value, NSString key)
        {
            Values[key] = value is NSArray array ? JsonSerializer.SerializeToElement(array.ToStrings()) : JsonSerializer.SerializeToElement(value?.ToString());
            Save();
        }

        public bool BoolForKey(string key) => Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.True;

        public void SetBool(bool value, string key)
        {
            Values[key] = JsonSerializer.SerializeToElement(value);
            Save();
        }

        public bool Synchronize()
        {
            Save();
            return true;
        }

        void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }
    }
}
