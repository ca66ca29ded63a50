// Stand-in for the smaller Android areas the app touches: Android.Net (URIs, connectivity),
// Android.Database (cursors), Android.Provider, Android.Text (HTML, spans, input types),
// Android.Util, Android.Webkit (a web view that records its URL and reports the page loaded),
// Xamarin.Android.Net.AndroidClientHandler and the Universal Image Loader (records what it was asked
// to show).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.StandIn;
using Android.Views;
using Android.Widget;
using Java.Lang;

namespace Android.Net
{
	public abstract class Uri : Java.Lang.Object
	{
		public abstract string Scheme { get; }
		public abstract string Path { get; }
		public static Uri Parse (string uriString) => new StringUri (uriString);
		public static Uri FromFile (Java.IO.File file) => new StringUri ("file://" + file.AbsolutePath);

		class StringUri : Uri
		{
			readonly string text;
			public StringUri (string text) { this.text = text; }
			public override string Scheme => text.Contains (":") ? text.Substring (0, text.IndexOf (':')) : null;
			public override string Path => System.Uri.TryCreate (text, UriKind.Absolute, out var u) ? System.Uri.UnescapeDataString (u.AbsolutePath) : text;
			public override string ToString () => text;
		}
	}

	public class ConnectivityManager : Java.Lang.Object
	{
		/// <summary>The stand-in phone is always on a network.</summary>
		public NetworkInfo ActiveNetworkInfo { get; } = new NetworkInfo ();
	}

	public class NetworkInfo : Java.Lang.Object
	{
		/// <summary>
		/// Always true, so no offline path is taken.
		/// </summary>
		public bool IsAvailable => true;
	}
}

namespace Android.Net.Http
{
	public class SslError : Java.Lang.Object { }
}

namespace Android.Database
{
	public interface ICursor : IJavaObject
	{
		int GetColumnIndex (string columnName);
		int GetColumnIndexOrThrow (string columnName);
		string GetString (int columnIndex);
		bool MoveToFirst ();
	}

	class MatrixCursor : Java.Lang.Object, ICursor
	{
		readonly string [] columns;
		readonly List<object []> rows;
		int position = -1;

		internal MatrixCursor (string [] columns, IEnumerable<object []> rows) { this.columns = columns; this.rows = rows.ToList (); }
		public int GetColumnIndex (string columnName) => Array.IndexOf (columns, columnName);
		public int GetColumnIndexOrThrow (string columnName) => GetColumnIndex (columnName) is int i && i >= 0 ? i : throw new IllegalArgumentException ($"column '{columnName}' does not exist");
		public string GetString (int columnIndex) => position >= 0 && position < rows.Count ? rows [position] [columnIndex]?.ToString () : throw new IndexOutOfBoundsException ($"Index {position} requested, with a size of {rows.Count}");
		public bool MoveToFirst () => (position = 0) < rows.Count;
	}
}

namespace Android.Provider
{
	public sealed class MediaStore : Java.Lang.Object
	{
		public const string ActionImageCapture = "android.media.action.IMAGE_CAPTURE";

		public sealed class Images : Java.Lang.Object
		{
			public sealed class Media : Java.Lang.Object
			{
				public static class InterfaceConsts
				{
					public const string Data = "_data";
				}
			}
		}
	}

	public sealed class Settings : Java.Lang.Object
	{
		public const string ActionWirelessSettings = "android.settings.WIRELESS_SETTINGS";
	}
}

namespace Android.Text
{
	[Flags] public enum InputTypes { ClassText = 1, TextVariationPassword = 128, TextVariationVisiblePassword = 144 }
	public enum SpanTypes { ExclusiveExclusive = 33 }

	public interface ISpanned : ICharSequence { }
	public interface IEditable : ISpanned { }

	public class TextChangedEventArgs : EventArgs
	{
		public TextChangedEventArgs (IEnumerable<char> text, int start, int before, int after) { Text = text; Start = start; BeforeCount = before; AfterCount = after; }
		public IEnumerable<char> Text { get; }
		public int Start { get; }
		public int BeforeCount { get; }
		public int AfterCount { get; }
	}

	/// <summary>Text with spans (objects over ranges).</summary>
	public class SpannableString : Java.Lang.Object, ISpanned
	{
		readonly string text;
		internal readonly List<(Java.Lang.Object what, int start, int end)> Spans = new List<(Java.Lang.Object, int, int)> ();
		public SpannableString (string source) { text = source ?? ""; }
		public void SetSpan (Java.Lang.Object what, int start, int end, SpanTypes flags)
		{
			if (start < 0 || end > text.Length || start > end)
				throw new IndexOutOfBoundsException ($"setSpan ({start} ... {end}) ends beyond length {text.Length}");
			Spans.Add ((what, start, end));
		}
		public override string ToString () => text;
	}

	class SpannableStringBuilder : SpannableString, IEditable
	{
		public SpannableStringBuilder (string text) : base (text) { }
	}

	public class TextPaint : Paint
	{
		public bool UnderlineText { get; set; }
	}

	public class TextUtils : Java.Lang.Object
	{
		public static bool IsEmpty (string str) => string.IsNullOrEmpty (str);
	}

	/// <summary>HTML to its text: tags dropped, breaks and paragraphs as new lines, entities decoded.</summary>
	public class Html : Java.Lang.Object
	{
		public static ISpanned FromHtml (string source)
		{
			var text = Regex.Replace (source ?? "", @"\s+", " ");
			text = Regex.Replace (text, @"<br\s*/?>|</p>|</div>", "\n", RegexOptions.IgnoreCase);
			text = Regex.Replace (text, "<[^>]*>", "");
			// All formatting is lost: bold, links and the like come back as plain text with no
			// spans, whereas Android's FromHtml keeps them as spans.
			return new SpannableString (System.Net.WebUtility.HtmlDecode (text).Trim ());
		}
	}
}

namespace Android.Text.Method
{
	public interface ITransformationMethod : IJavaObject { }
	public interface IMovementMethod : IJavaObject { }

	public class HideReturnsTransformationMethod : Java.Lang.Object, ITransformationMethod
	{
		public static HideReturnsTransformationMethod Instance { get; } = new HideReturnsTransformationMethod ();
	}

	public class PasswordTransformationMethod : Java.Lang.Object, ITransformationMethod
	{
		public static PasswordTransformationMethod Instance { get; } = new PasswordTransformationMethod ();
	}

	/// <summary>Taps on a text view with this method reach its clickable spans.</summary>
	public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
	{
		public static IMovementMethod Instance { get; } = new LinkMovementMethod ();
	}
}

namespace Android.Text.Style
{
	public abstract class CharacterStyle : Java.Lang.Object { }

	public abstract class ClickableSpan : CharacterStyle
	{
		protected ClickableSpan () { }
		public abstract void OnClick (View widget);
		/// <summary>
		/// Only the underline is set; Android's ClickableSpan also sets the text colour to the
		/// paint's link colour.
		/// </summary>
		public virtual void UpdateDrawState (TextPaint ds) => ds.UnderlineText = true;
	}
}

namespace Android.Util
{
	public interface IAttributeSet : IJavaObject
	{
	}

	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; }
		public int WidthPixels { get; set; }
		public int HeightPixels { get; set; }
	}

	/// <summary>Goes to standard error, as logcat would show it.</summary>
	public sealed class Log
	{
		public static int Info (string tag, string msg) => Write ("I", tag, msg);
		public static int Error (string tag, string msg) => Write ("E", tag, msg);
		static int Write (string level, string tag, string msg)
		{
			Console.Error.WriteLine ($"{level}/{tag}: {msg}");
			return msg?.Length ?? 0;
		}
	}

	public class SparseBooleanArray : Java.Lang.Object
	{
		readonly SortedList<int, bool> values = new SortedList<int, bool> ();
		public int Size () => values.Count;
		public int KeyAt (int index) => values.Keys [index];
		public bool ValueAt (int index) => values.Values [index];
		public bool Get (int key) => values.TryGetValue (key, out var v) && v;
		public void Put (int key, bool value) => values [key] = value;
		public void Clear () => values.Clear ();
	}
}

namespace Android.Webkit
{
	public abstract class ClientCertRequest : Java.Lang.Object { }

	public class SslErrorHandler : Android.OS.Handler
	{
		/// <summary>
		/// Empty body, unlike Android, where Cancel ends the load that hit the SSL error.
		/// </summary>
		public void Cancel () { }
	}

	public class WebChromeClient : Java.Lang.Object
	{
		public virtual void OnProgressChanged (WebView view, int newProgress) { }
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual void OnReceivedClientCertRequest (WebView view, ClientCertRequest request) { }
		public virtual void OnReceivedSslError (WebView view, SslErrorHandler handler, Android.Net.Http.SslError error) { }
	}

	public abstract class WebSettings : Java.Lang.Object
	{
		public abstract bool JavaScriptEnabled { get; set; }
	}

	/// <summary>Records the URL it is asked to load and reports the page as loaded.</summary>
	public class WebView : ViewGroup
	{
		WebChromeClient chrome;
		public WebView (Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) { }

		public string Url { get; private set; }
		public WebSettings Settings { get; } = new Options ();
		public WebViewClient WebViewClient { get; private set; }
		public void SetWebViewClient (WebViewClient client) => WebViewClient = client;
		public void SetWebChromeClient (WebChromeClient client) => chrome = client;
		/// <summary>
		/// Destroy only clears the URL; nothing else is released.
		/// </summary>
		public void Destroy () => Url = null;

		public void LoadUrl (string url)
		{
			Url = url;
			Host.Log ("web", url);
			// Nothing is fetched, and no WebViewClient callbacks are made; only the chrome
			// client's progress of 100 is posted, so no load errors or SSL errors ever arise.
			Ui.Post (() => chrome?.OnProgressChanged (this, 100));
		}

		class Options : WebSettings
		{
			public override bool JavaScriptEnabled { get; set; }
		}
	}
}

namespace Android.Graphics.Drawables.Shapes
{
	public abstract class Shape : Java.Lang.Object { }
}

namespace Android.Animation
{
	public abstract class Animator : Java.Lang.Object { }
}

namespace Xamarin.Android.Net
{
	/// <summary>A plain HttpClientHandler; the device stand-in counts the requests under way so it
	/// can wait for the app's answers.</summary>
	public class AndroidClientHandler : HttpClientHandler
	{
		protected override async Task<HttpResponseMessage> SendAsync (HttpRequestMessage request, CancellationToken cancellationToken)
		{
			Interlocked.Increment (ref Ui.Requests);
			try {
				// Requests go through the plain .NET handler, not Android's native HTTP stack.
				return await base.SendAsync (request, cancellationToken).ConfigureAwait (false);
			} finally {
				Interlocked.Decrement (ref Ui.Requests);
			}
		}
	}
}

namespace Com.Nostra13.Universalimageloader.Core
{
	/// <summary>Shows nothing: an image view remembers the URI (or the fallback image when there is
	/// none).</summary>
	public class ImageLoader : Java.Lang.Object
	{
		public static ImageLoader Instance { get; } = new ImageLoader ();
		public ImageLoaderConfiguration Configuration { get; private set; }
		public void Init (ImageLoaderConfiguration configuration) => Configuration = configuration;

		/// <summary>
		/// No image is fetched or cached: the view only records the URI, the loading image is set
		/// when one is given, and the failure image and caching options are never used.
		/// </summary>
		public void DisplayImage (string uri, ImageView imageView, DisplayImageOptions options)
		{
			if (string.IsNullOrEmpty (uri)) {
				imageView.SetImageResource (options.EmptyUri);
				return;
			}
			if (options.Loading != 0)
				imageView.SetImageResource (options.Loading);
			imageView.ImageUri = uri;
		}
	}

	public sealed class ImageLoaderConfiguration : Java.Lang.Object
	{
		ImageLoaderConfiguration () { }
		public int DiskCacheSize { get; private set; }

		public class Builder : Java.Lang.Object
		{
			readonly ImageLoaderConfiguration built = new ImageLoaderConfiguration ();
			public Builder (Context context) { }
			public Builder DiskCacheSize (int maxCacheSize) { built.DiskCacheSize = maxCacheSize; return this; }
			public ImageLoaderConfiguration Build () => built;
		}
	}

	public sealed class DisplayImageOptions : Java.Lang.Object
	{
		internal int Loading, EmptyUri, Fail;
		internal bool Memory, Disk;

		public class Builder : Java.Lang.Object
		{
			readonly DisplayImageOptions built = new DisplayImageOptions ();
			public Builder CacheInMemory (bool cacheInMemory) { built.Memory = cacheInMemory; return this; }
			public Builder CacheOnDisk (bool cacheOnDisk) { built.Disk = cacheOnDisk; return this; }
			public Builder ShowImageForEmptyUri (int imageRes) { built.EmptyUri = imageRes; return this; }
			public Builder ShowImageOnFail (int imageRes) { built.Fail = imageRes; return this; }
			public Builder ShowImageOnLoading (int imageRes) { built.Loading = imageRes; return this; }
			public DisplayImageOptions Build () => built;
		}
	}
}
