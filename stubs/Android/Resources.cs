// Stands in for Mono.Android: resources, assets, display, Android.Content.Res and Android.Util.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Graphics.Drawables;

namespace Android.Runtime
{
    // Reads the app's Resource class and the XML/asset files embedded in the app assembly.
    internal static class ResourceTable
    {
        static Assembly app;
        static Dictionary<string, int> ids;
        static Dictionary<int, string> names;
        static Dictionary<string, string> strings;
        static int nextId = 0x7f300000;
        static readonly Dictionary<string, string> kinds = new Dictionary<string, string>
        {
            ["Animation"] = "anim", ["Anim"] = "anim", ["Dimension"] = "dimen", ["Attribute"] = "attr", ["Boolean"] = "bool",
        };

        internal static Assembly App
        {
            get => app ??= AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => a.GetType("ValnoNex.Resource") != null);
            set { app = value; ids = null; strings = null; package = null; }
        }

        static void Load()
        {
            if (ids != null) return;
            ids = new Dictionary<string, int>();
            names = new Dictionary<int, string>();
            var resource = App?.GetType("ValnoNex.Resource") ?? App?.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested);
            if (resource == null) return;
            foreach (var nested in resource.GetNestedTypes())
            {
                string kind = kinds.TryGetValue(nested.Name, out var k) ? k : nested.Name.ToLowerInvariant();
                foreach (var f in nested.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => f.FieldType == typeof(int)))
                    Register(kind, f.Name, (int)(f.IsLiteral ? f.GetRawConstantValue() : f.GetValue(null)));
            }
        }

        static void Register(string kind, string name, int id)
        {
            ids.TryAdd(kind + "/" + name, id);
            names.TryAdd(id, kind + "/" + name);
        }

        internal static int Id(string kind, string name)
        {
            lock (kinds)
            {
                Load();
                if (!ids.TryGetValue(kind + "/" + name, out int id) && kind == "id") Register(kind, name, id = nextId++);
                return id;
            }
        }

        internal static string Name(int id) { lock (kinds) { Load(); return names.TryGetValue(id, out var n) ? n : null; } }
        internal static string EntryName(int id) => Name(id)?.Split('/')[1];

        internal static Stream Open(string path)
        {
            var all = App?.GetManifestResourceNames() ?? Array.Empty<string>();
            string want = "." + path.Replace('/', '.').Replace('\\', '.');
            foreach (var cmp in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
            {
                var hit = all.FirstOrDefault(n => ("." + n.Replace('/', '.').Replace('\\', '.')).EndsWith(want, cmp));
                if (hit != null) return App.GetManifestResourceStream(hit);
            }
            return null;
        }

        internal static XElement Xml(int id, string kind)
        {
            var name = Name(id);
            if (name == null || !name.StartsWith(kind + "/")) throw new ArgumentException($"No {kind} resource with id 0x{id:x}");
            using var s = Open("Resources/" + name + ".xml");
            return s == null ? null : StripNamespaces(XElement.Load(s));
        }

        static XElement StripNamespaces(XElement e)
        {
            return new XElement(e.Name.LocalName, e.Attributes().Where(a => !a.IsNamespaceDeclaration).GroupBy(a => a.Name.LocalName)
                .Select(g => new XAttribute(g.Key, g.First().Value)), e.Elements().Select(StripNamespaces));
        }

        internal static string Text(string value)
        {
            if (value == null || !value.StartsWith("@string/")) return value;
            if (strings == null)
            {
                using var s = Open("Resources/values/strings.xml");
                strings = s == null ? new Dictionary<string, string>()
                    : XElement.Load(s).Elements("string").ToDictionary(e => (string)e.Attribute("name"), e => e.Value);
            }
            return strings.TryGetValue(value.Substring(8), out var text) ? text : value;
        }

        internal static Drawable Drawable(int id)
        {
            var name = Name(id);
            XElement xml = null;
            if (name != null && name.StartsWith("drawable/")) xml = Xml(id, "drawable");
            return xml?.Name.LocalName == "animation-list" ? new AnimationDrawable() : new DrawableContainer();
        }

        static string package;
        internal static string PackageName
        {
            get
            {
                if (package != null) return package;
                using var s = Open("AndroidManifest.xml");
                return package = (s == null ? null : (string)XElement.Load(s).Attribute("package")) ?? App?.GetName().Name ?? "app";
            }
        }

        internal static string DataDir(string sub)
        {
            string root = Environment.GetEnvironmentVariable("ANDROID_STUB_DATA") ?? Path.Combine(Path.GetTempPath(), "android-stub", PackageName);
            string dir = Path.Combine(root, sub);
            Directory.CreateDirectory(dir);
            return dir;
        }

        internal static int Dimension(string value, int fallback)
        {
            if (string.IsNullOrEmpty(value)) return fallback;
            if (value == "match_parent" || value == "fill_parent") return -1;
            if (value == "wrap_content") return -2;
            string number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.' || c == '-').ToArray());
            if (!float.TryParse(number, NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) return fallback;
            return value.EndsWith("px") ? (int)v : (int)(v * Screen.Density + 0.5f);
        }
    }

    internal static class Screen
    {
        internal static readonly bool Tablet = Environment.GetEnvironmentVariable("ANDROID_STUB_TABLET") == "1";
        internal static int Width => Tablet ? 1920 : 1080;
        internal static int Height => Tablet ? 1200 : 1920;
        internal static float Density => Tablet ? 1.5f : 3f;
    }
}

namespace Android.Content.Res
{
    public enum Orientation { Undefined = 0, Portrait = 1, Landscape = 2 }

    public sealed class AssetManager : Java.Lang.Object
    {
        internal static readonly AssetManager Instance = new AssetManager();
        /// <summary>
        /// A missing asset gives null here, where Android's AssetManager.Open throws
        /// FileNotFoundException.
        /// </summary>
        internal Stream Open(string path) => Android.Runtime.ResourceTable.Open("Assets/" + path);
    }

    public class Configuration : Java.Lang.Object
    {
        public Orientation Orientation { get; set; }
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();
        /// <summary>
        /// Orientation and density are fixed at startup from ANDROID_STUB_TABLET, and no
        /// configuration change ever happens.
        /// </summary>
        public Configuration Configuration { get; } = new Configuration { Orientation = Android.Runtime.Screen.Tablet ? Orientation.Landscape : Orientation.Portrait };
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics { Density = Android.Runtime.Screen.Density };
        /// <summary>
        /// An unknown or non-drawable id gives an empty DrawableContainer instead of Android's
        /// Resources.NotFoundException.
        /// </summary>
        public Drawable GetDrawable(int id) => Android.Runtime.ResourceTable.Drawable(id);
        /// <summary>
        /// Always 0, where Android returns the dimension resource in pixels.
        /// </summary>
        public int GetDimensionPixelSize(int id) => 0;
        /// <summary>
        /// Framework names always give 0, and an unknown name of type id is handed a fresh id
        /// rather than Android's 0.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) =>
            defPackage == "android" ? 0 : Android.Runtime.ResourceTable.Id(defType, name);
        /// <summary>
        /// An unknown id throws KeyNotFoundException here, not Android's
        /// Resources.NotFoundException.
        /// </summary>
        public string GetResourceName(int resid) =>
            Android.Runtime.ResourceTable.PackageName + ":" + (Android.Runtime.ResourceTable.Name(resid) ?? throw new KeyNotFoundException("Resource ID #0x" + resid.ToString("x")));
    }
}

namespace Android.Util
{
    public interface IAttributeSet : Android.Runtime.IJavaObject { }

    internal sealed class XmlAttributes : Java.Lang.Object, IAttributeSet
    {
        readonly System.Xml.Linq.XElement element;
        internal XmlAttributes(System.Xml.Linq.XElement element) { this.element = element; }
        internal string this[string name] => (string)element.Attribute(name);
    }

    public sealed class Log
    {
        public static int Debug(string tag, string msg)
        {
            // Output goes to System.Diagnostics.Debug, not logcat, and the return is 0 rather than
            // the number of bytes written.
            System.Diagnostics.Debug.WriteLine(tag + ": " + msg);
            return 0;
        }
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        public float Density { get; set; }
    }
}
