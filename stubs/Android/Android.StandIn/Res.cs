// Stand-in for Android's resource table and asset manager: resource ids come from the app's
// aapt-generated Resource class (found by reflection), values from the Resources/ and Assets/
// folders copied next to the app, the package from Properties/AndroidManifest.xml.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Android.StandIn
{
	static class Res
	{
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
		static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>> ();
		static readonly Dictionary<int, (string kind, string name)> names = new Dictionary<int, (string, string)> ();
		static readonly Dictionary<string, XElement> values = new Dictionary<string, XElement> ();
		static int nextId = 0x7e000000;

		internal static string Folder;       // where Resources/, Assets/ and Properties/ are
		internal static Assembly App;
		internal static XElement Manifest;

		internal static void Load (Assembly app)
		{
			App = app;
			Folder = File.Exists (Path.Combine (Path.GetDirectoryName (app.Location), "Properties", "AndroidManifest.xml"))
				? Path.GetDirectoryName (app.Location) : AppContext.BaseDirectory;
			var resource = app.GetTypes ().FirstOrDefault (t => t.Name == "Resource" && t.DeclaringType == null);
			if (resource != null)
				foreach (var kind in resource.GetNestedTypes ()) {
					var table = ids [kind.Name] = new Dictionary<string, int> ();
					foreach (var f in kind.GetFields (BindingFlags.Public | BindingFlags.Static).Where (f => f.FieldType == typeof (int))) {
						var id = (int) f.GetValue (null);
						table [f.Name] = id;
						names [id] = (kind.Name, f.Name);
					}
				}
			var valuesFolder = Path.Combine (Folder, "Resources", "values");
			if (Directory.Exists (valuesFolder))
				foreach (var file in Directory.GetFiles (valuesFolder, "*.xml"))
					foreach (var e in XDocument.Load (file).Root.Elements ())
						if (e.Attribute ("name") != null)
							values [Kind (e) + "/" + e.Attribute ("name").Value] = e;
			var manifest = Path.Combine (Folder, "Properties", "AndroidManifest.xml");
			Manifest = File.Exists (manifest) ? XDocument.Load (manifest).Root : new XElement ("manifest");
		}

		static string Kind (XElement e)
		{
			var kind = e.Name.LocalName == "item" ? (string) e.Attribute ("type") : e.Name.LocalName;
			return kind == "string-array" || kind == "integer-array" ? "array" : kind;
		}

		internal static string PackageName => (string) Manifest.Attribute ("package") ?? "";

		/// <summary>The id of R.kind.name; ids the Resource class lacks get fresh values.</summary>
		internal static int Id (string kind, string name)
		{
			var table = Table (kind);
			if (table == null || !table.TryGetValue (name, out var id)) {
				var key = kind.ToLowerInvariant ();
				var found = ids.FirstOrDefault (p => p.Key.ToLowerInvariant () == key).Value;
				if (found == null)
					ids [kind] = found = new Dictionary<string, int> ();
				found [name] = id = ++nextId;
				names [id] = (kind, name);
			}
			return id;
		}

		static Dictionary<string, int> Table (string kind)
		{
			// "string" -> String, "id" -> Id, "array" -> Array ...
			var k = char.ToUpperInvariant (kind [0]) + kind.Substring (1);
			return ids.TryGetValue (k, out var t) ? t : null;
		}

		internal static string Name (int id) => names.TryGetValue (id, out var n) ? n.name : null;
		internal static string KindOf (int id) => names.TryGetValue (id, out var n) ? n.kind : null;

		/// <summary>The value of "@kind/name" (or a literal), with Android's string escapes undone.</summary>
		internal static string Text (string value)
		{
			if (value == null)
				return null;
			if (value.StartsWith ("@string/"))
				return String (value.Substring (8));
			return Unescape (value);
		}

		internal static string String (int id) => String (Name (id) ?? throw new NotFoundException (id));

		static string String (string name) => values.TryGetValue ("string/" + name, out var e) ? Unescape (Inner (e)) : throw new NotFoundException ("string/" + name);

		static string Inner (XElement e) => string.Concat (e.Nodes ().Select (n => n is XText t ? t.Value : n.ToString ()));

		internal static string [] StringArray (int id)
		{
			var e = Value ("array", id);
			return e.Elements ("item").Select (i => Text (Inner (i).Trim ())).ToArray ();
		}

		internal static int [] IntArray (int id)
		{
			var e = Value ("array", id);
			return e.Elements ("item").Select (i => Int (i.Value.Trim ())).ToArray ();
		}

		/// <summary>An integer item: a number, a colour or a reference to either.</summary>
		static int Int (string value)
		{
			if (value.StartsWith ("#") || value.StartsWith ("@color/") || value.StartsWith ("@android:color/"))
				return ParseColor (value);
			if (value.StartsWith ("@integer/"))
				return Int (Value ("integer", Id ("integer", value.Substring (9))).Value.Trim ());
			return int.Parse (value, CultureInfo.InvariantCulture);
		}

		static XElement Value (string kind, int id)
		{
			var name = Name (id);
			return name != null && values.TryGetValue (kind + "/" + name, out var e) ? e : throw new NotFoundException (kind + "/" + name);
		}

		internal static int Color (int id)
		{
			var name = Name (id);
			if (name != null && values.TryGetValue ("color/" + name, out var e))
				return ParseColor (e.Value.Trim ());
			var file = Path.Combine (Folder, "Resources", "color", name + ".xml");
			if (name != null && File.Exists (file)) {
				// a state list: the item without states, else the last one
				var items = XDocument.Load (file).Root.Elements ("item").ToList ();
				var plain = items.FirstOrDefault (i => i.Attributes ().All (a => a.Name.LocalName == "color")) ?? items.Last ();
				return ParseColor ((string) plain.Attribute (AndroidNs + "color"));
			}
			throw new NotFoundException (id);
		}

		internal static int ParseColor (string value)
		{
			if (value.StartsWith ("@color/"))
				return Color (Id ("color", value.Substring (7)));
			// Only white and black are known among the platform colours. Any other android:color
			// name gives 0, which is transparent, where Android resolves the named colour.
			if (value.StartsWith ("@android:color/"))
				return value.EndsWith ("white") ? -1 : value.EndsWith ("black") ? unchecked ((int) 0xff000000) : 0;
			var hex = value.Substring (1);
			if (hex.Length <= 4)
				hex = string.Concat (hex.Select (c => new string (c, 2)));
			var v = uint.Parse (hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return (int) (hex.Length == 6 ? 0xff000000 | v : v);
		}

		/// <summary>A size attribute ("12dp", "3px", "match_parent") in pixels.</summary>
		internal static int Size (string value)
		{
			if (value == null)
				return -2;
			if (value == "match_parent" || value == "fill_parent")
				return -1;
			if (value == "wrap_content")
				return -2;
			// Only dp, dip, sp and px are read, and sp ignores the font scale that Android
			// applies. The in, mm and pt units, which Android accepts, fall through to
			// wrap_content (-2) here.
			var m = Regex.Match (value, @"^(-?[\d.]+)\s*(dp|dip|sp|px)?$");
			if (!m.Success)
				return -2;
			var n = float.Parse (m.Groups [1].Value, CultureInfo.InvariantCulture);
			return (int) (m.Groups [2].Value == "px" ? n : n * Phone.Density);
		}

		static string Unescape (string s)
		{
			// Only a string quoted from end to end loses its quotes. Android also strips quotes
			// around part of a string and collapses runs of whitespace outside quotes, which this
			// stub leaves as they are.
			if (s.Length > 1 && s [0] == '"' && s [s.Length - 1] == '"')
				return s.Substring (1, s.Length - 2);
			var b = new StringBuilder ();
			for (int i = 0; i < s.Length; i++) {
				if (s [i] == '\\' && i + 1 < s.Length) {
					var c = s [++i];
					b.Append (c == 'n' ? '\n' : c == 't' ? '\t' : c);
				} else
					b.Append (s [i]);
			}
			return b.ToString ();
		}

		/// <summary>Resources/layout[-land]/Name.xml for R.layout.Name.</summary>
		internal static XDocument Layout (int id)
		{
			var name = Name (id) ?? throw new NotFoundException (id);
			foreach (var folder in Phone.Landscape ? new [] { "layout-land", "layout" } : new [] { "layout" }) {
				var dir = Path.Combine (Folder, "Resources", folder);
				if (!Directory.Exists (dir))
					continue;
				var file = Directory.GetFiles (dir, "*.xml").FirstOrDefault (f => Path.GetFileNameWithoutExtension (f) == name)
					?? Directory.GetFiles (dir, "*.xml").FirstOrDefault (f => string.Equals (Path.GetFileNameWithoutExtension (f), name, StringComparison.OrdinalIgnoreCase));
				if (file != null)
					return XDocument.Load (file, LoadOptions.SetLineInfo);
			}
			throw new NotFoundException ("layout/" + name);
		}

		internal static Stream Asset (string fileName) => File.OpenRead (Path.Combine (Folder, "Assets", fileName));

		internal class NotFoundException : Exception
		{
			public NotFoundException (int id) : base ("Resources$NotFoundException: Resource ID #0x" + id.ToString ("x")) { }
			public NotFoundException (string name) : base ("Resources$NotFoundException: " + name) { }
		}
	}

	/// <summary>The phone's screen: 1080x1920 at density 3, turned with the top activity.</summary>
	static class Phone
	{
		internal const float Density = 3f;
		internal static bool Landscape;
		internal static int Width => Landscape ? 1920 : 1080;
		internal static int Height => Landscape ? 1080 : 1920;
	}
}
