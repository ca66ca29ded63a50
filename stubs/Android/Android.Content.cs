// Stand-in for Android.Content (contexts, intents, receivers, shared preferences), Android.Content.PM
// (package info from Properties/AndroidManifest.xml) and Android.Content.Res (values and assets from
// the copied Resources/ and Assets/ folders). Files live in the device's data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Util;

namespace Android.Content
{
	[Flags] public enum ActivityFlags { NewTask = 268435456 }
	public enum FileCreationMode { Private = 0 }

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Label { get; set; }
	}

	public interface IDialogInterface : IJavaObject
	{
		void Cancel ();
		void Dismiss ();
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which) { Which = which; }
		public int Which { get; }
	}

	/// <summary>Every context sees the one device: its data folder, resources and services.</summary>
	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string DownloadService = "download";
		public const string WindowService = "window";

		protected Context () { }
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }

		public virtual Context ApplicationContext => (Context) Host.Application ?? this;
		public virtual Resources Resources => Resources.System;
		public string PackageName => StandIn.Res.PackageName;
		public PackageManager PackageManager { get; } = new PackageManager ();
		public Looper MainLooper => Looper.MainLooper;
		public Java.IO.File CacheDir => Folder ("cache");
		public Java.IO.File ExternalCacheDir => Folder ("external/cache");

		static Java.IO.File Folder (string name)
		{
			var path = Path.Combine (Host.DataDir, name);
			Directory.CreateDirectory (path);
			return new Java.IO.File (path);
		}

		public string GetString (int resId) => Resources.GetString (resId);
		/// <summary>
		/// The mode argument is ignored, and each call opens a new object that reads the file
		/// afresh, whereas Android hands back the same instance for a given name; a value put but
		/// not yet committed through one object is therefore not seen by another.
		/// </summary>
		public ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Open (name);
		public Java.Lang.Object GetSystemService (string name) => Host.Service (name);
		public virtual void StartActivity (Intent intent) => Host.StartActivity (intent, null, -1, null);
		public ComponentName StartService (Intent service) => Host.StartService (service);
		public Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) { Host.Register (this, receiver, filter); return null; }
		public void UnregisterReceiver (BroadcastReceiver receiver) => Host.Unregister (receiver);
	}

	public class ContextWrapper : Context
	{
		public ContextWrapper (Context @base) { BaseContext = @base; }
		protected ContextWrapper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public Context BaseContext { get; private set; }
	}

	public class ComponentName : Java.Lang.Object
	{
		public ComponentName (string pkg, string cls) { PackageName = pkg; ClassName = cls; }
		public string PackageName { get; }
		public string ClassName { get; }
	}

	public class Intent : Java.Lang.Object
	{
		public const string ActionCall = "android.intent.action.CALL";
		public const string ActionPick = "android.intent.action.PICK";
		public const string ActionView = "android.intent.action.VIEW";
		public const string CategoryDefault = "android.intent.category.DEFAULT";

		readonly Bundle extras = new Bundle ();
		readonly List<string> categories = new List<string> ();

		public Intent () { }
		public Intent (Context packageContext, Type type) { Component = type; }
		public Intent (string action) { Action = action; }
		public Intent (string action, Android.Net.Uri uri) { Action = action; Data = uri; }

		/// <summary>The activity, service or receiver class aimed at (none for other apps).</summary>
		public Type Component { get; private set; }
		public string Action { get; private set; }
		public Android.Net.Uri Data { get; set; }
		public string Type { get; private set; }
		public ActivityFlags Flags { get; private set; }

		public Intent SetAction (string action) { Action = action; return this; }
		public Intent SetClass (Context packageContext, Type type) { Component = type; return this; }
		public Intent SetData (Android.Net.Uri data) { Data = data; Type = null; return this; }
		public Intent SetType (string type) { Type = type; Data = null; return this; }
		public Intent SetDataAndType (Android.Net.Uri data, string type) { Data = data; Type = type; return this; }
		public Intent SetFlags (ActivityFlags flags) { Flags = flags; return this; }
		public Intent AddCategory (string category) { categories.Add (category); return this; }

		public Intent PutExtra (string name, string value) { extras.Put (name, value); return this; }
		public Intent PutExtra (string name, int value) { extras.Put (name, value); return this; }
		public Intent PutExtra (string name, long value) { extras.Put (name, value); return this; }
		public Intent PutExtra (string name, bool value) { extras.Put (name, value); return this; }
		public string GetStringExtra (string name) => extras.GetString (name);
		public int GetIntExtra (string name, int defaultValue) => extras.Get (name, defaultValue);
		public long GetLongExtra (string name, long defaultValue) => extras.Get (name, defaultValue);

		public override string ToString ()
			=> "Intent { " + string.Join (" ", new [] {
				Action == null ? null : "act=" + Action, categories.Count == 0 ? null : "cat=[" + string.Join (",", categories) + "]",
				Data == null ? null : "dat=" + Data, Type == null ? null : "typ=" + Type, Component == null ? null : "cmp=" + Component.Name,
				extras.Count == 0 ? null : "(has extras " + extras + ")" }.Where (s => s != null)) + " }";
	}

	public class IntentFilter : Java.Lang.Object
	{
		public IntentFilter (string action) { Action = action; }
		public string Action { get; }
	}

	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		public abstract void OnReceive (Context context, Intent intent);
	}

	public interface ISharedPreferences : IJavaObject
	{
		ISharedPreferencesEditor Edit ();
		int GetInt (string key, int defValue);
	}

	public interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutInt (string key, int value);
		void Apply ();
		bool Commit ();
	}

	/// <summary>Kept as Android does, in shared_prefs/NAME.xml of the data folder.</summary>
	class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
	{
		readonly string file;
		readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		SharedPreferences (string name)
		{
			file = Path.Combine (Host.DataDir, "shared_prefs", name + ".xml");
			if (File.Exists (file))
				foreach (var e in XDocument.Load (file).Root.Elements ("int"))
					values [(string) e.Attribute ("name")] = (int) e.Attribute ("value");
		}

		internal static ISharedPreferences Open (string name) => new SharedPreferences (name);
		/// <summary>
		/// Edit returns the preferences object itself, so a PutInt shows up in GetInt at once,
		/// before any Commit or Apply; on Android an editor's changes become visible only once they
		/// are applied or committed.
		/// </summary>
		public ISharedPreferencesEditor Edit () => this;
		public int GetInt (string key, int defValue) => values.TryGetValue (key, out var v) ? v : defValue;
		public ISharedPreferencesEditor PutInt (string key, int value) { values [key] = value; return this; }
		/// <summary>
		/// Apply writes the file synchronously through Commit, unlike Android, where apply updates
		/// memory at once and writes to disk in the background.
		/// </summary>
		public void Apply () => Commit ();

		public bool Commit ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (file));
			new XElement ("map", values.Select (p => new XElement ("int", new XAttribute ("name", p.Key), new XAttribute ("value", p.Value)))).Save (file);
			return true;
		}
	}
}

namespace Android.Content.PM
{
	public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
	[Flags] public enum PackageInfoFlags { Signatures = 64 }
	public enum Permission { Denied = -1, Granted = 0 }

	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; set; }
		public int VersionCode { get; set; }
		public string VersionName { get; set; }
		public IList<Signature> Signatures { get; set; }
	}

	public class Signature : Java.Lang.Object
	{
		readonly byte [] bytes;
		public Signature (byte [] signature) { bytes = signature; }
		public override bool Equals (object obj) => obj is Signature s && s.bytes.SequenceEqual (bytes);
		public override int GetHashCode () => bytes.Length;
	}

	/// <summary>This app's package is its manifest (its signatures those of the installed package
	/// file, data/app/base.apk, when the device has one); an archive is a zip holding a plain-text
	/// AndroidManifest.xml and its META-INF signature blocks.</summary>
	public class PackageManager : Java.Lang.Object
	{
		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			// Only this app's own package name is found; on Android any installed package name
			// resolves.
			if (packageName != StandIn.Res.PackageName)
				throw new NameNotFoundException (packageName);
			var info = Info (StandIn.Res.Manifest);
			if (flags.HasFlag (PackageInfoFlags.Signatures))
				info.Signatures = GetPackageArchiveInfo (Path.Combine (Host.DataDir, "app", "base.apk"), flags)?.Signatures ?? new List<Signature> ();
			return info;
		}

		public PackageInfo GetPackageArchiveInfo (string archiveFilePath, PackageInfoFlags flags)
		{
			try {
				using (var zip = ZipFile.OpenRead (archiveFilePath)) {
					var manifest = zip.GetEntry ("AndroidManifest.xml");
					// Android reads the compiled binary manifest of a real package; this reads
					// only plain XML, so a real package gives null here.
					if (manifest == null)
						return null;
					using (var s = manifest.Open ()) {
						var info = Info (XDocument.Load (s).Root);
						if (flags.HasFlag (PackageInfoFlags.Signatures))
							info.Signatures = zip.Entries.Where (e => e.FullName.StartsWith ("META-INF/") && new [] { ".RSA", ".DSA", ".EC" }.Any (x => e.FullName.EndsWith (x, StringComparison.OrdinalIgnoreCase)))
								.Select (e => { using (var m = new MemoryStream ()) { e.Open ().CopyTo (m); return new Signature (m.ToArray ()); } }).ToList ();
						return info;
					}
				}
			} catch (Exception e) when (e is IOException || e is InvalidDataException || e is System.Xml.XmlException || e is UnauthorizedAccessException) {
				return null;
			}
		}

		static PackageInfo Info (XElement manifest) => new PackageInfo {
			PackageName = (string) manifest.Attribute ("package"),
			VersionCode = (int?) manifest.Attribute (StandIn.Res.AndroidNs + "versionCode") ?? 0,
			VersionName = (string) manifest.Attribute (StandIn.Res.AndroidNs + "versionName"),
		};

		public class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException (string name) : base (name) { }
		}
	}
}

namespace Android.Content.Res
{
	public enum Orientation { Portrait = 1, Landscape = 2 }

	public sealed class AssetManager : Java.Lang.Object
	{
		public Stream Open (string fileName) => StandIn.Res.Asset (fileName);
	}

	public class Configuration : Java.Lang.Object
	{
		public Orientation Orientation => Phone.Landscape ? Orientation.Landscape : Orientation.Portrait;
	}

	/// <summary>The app's resources (one set: the screen turns them all).</summary>
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources System = new Resources ();
		Resources () { }

		public AssetManager Assets { get; } = new AssetManager ();
		public Configuration Configuration { get; } = new Configuration ();

		public DisplayMetrics DisplayMetrics => new DisplayMetrics { Density = Phone.Density, WidthPixels = Phone.Width, HeightPixels = Phone.Height };
		public string GetString (int id) => StandIn.Res.String (id);
		public string [] GetStringArray (int id) => StandIn.Res.StringArray (id);
		public int [] GetIntArray (int id) => StandIn.Res.IntArray (id);
		public Android.Graphics.Color GetColor (int id) => new Android.Graphics.Color (StandIn.Res.Color (id));
	}

	public class ColorStateList : Java.Lang.Object
	{
		ColorStateList (Android.Graphics.Color color) { DefaultColor = color; }
		public Android.Graphics.Color DefaultColor { get; }
		public static ColorStateList ValueOf (Android.Graphics.Color color) => new ColorStateList (color);
	}
}
