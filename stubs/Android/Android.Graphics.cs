// Stand-in for Android.Graphics and Android.Graphics.Drawables: values are kept, nothing is drawn.
// A decoded bitmap only remembers its file; compressing it writes that file's bytes.
using System;
using System.Globalization;
using System.IO;
using Android.Runtime;

namespace Android.Graphics
{
	public struct Color
	{
		public Color (int argb) { A = (byte) (argb >> 24); R = (byte) (argb >> 16); G = (byte) (argb >> 8); B = (byte) argb; }
		public Color (int r, int g, int b) : this (r, g, b, 255) { }
		public Color (int r, int g, int b, int a) { A = (byte) a; R = (byte) r; G = (byte) g; B = (byte) b; }
		public byte A { get; set; }
		public byte R { get; set; }
		public byte G { get; set; }
		public byte B { get; set; }

		public int ToArgb () => A << 24 | R << 16 | G << 8 | B;
		public static implicit operator int (Color color) => color.ToArgb ();
		public static Color Argb (int a, int r, int g, int b) => new Color (r, g, b, a);

		/// <summary>#RRGGBB or #AARRGGBB.</summary>
		public static Color ParseColor (string colorString)
		{
			if (colorString == null || !colorString.StartsWith ("#") || (colorString.Length != 7 && colorString.Length != 9))
				throw new ArgumentException ("Unknown color " + colorString);
			var v = uint.Parse (colorString.Substring (1), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return new Color ((int) (colorString.Length == 7 ? 0xff000000 | v : v));
		}

		public static Color Transparent => new Color (0);
		public static Color White => new Color (255, 255, 255);
		public static Color Black => new Color (0, 0, 0);
		public override string ToString () => "#" + ToArgb ().ToString ("x8");
	}

	public class Paint : Java.Lang.Object
	{
		public Paint () { }
		public Color Color { get; set; }
		public float StrokeWidth { get; set; }

		public sealed class Style : Java.Lang.Enum
		{
			Style (string name) : base (name) { }
			public static Style Fill { get; } = new Style ("FILL");
			public static Style Stroke { get; } = new Style ("STROKE");
		}
	}

	public class Canvas : Java.Lang.Object
	{
		/// <summary>
		/// Nothing is drawn: both draw calls have empty bodies.
		/// </summary>
		public void DrawLine (float startX, float startY, float stopX, float stopY, Paint paint) { }
		public void DrawRect (float left, float top, float right, float bottom, Paint paint) { }
	}

	public sealed class Rect : Java.Lang.Object
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
		public void Set (int left, int top, int right, int bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	public class RectF : Java.Lang.Object
	{
		public float Left { get; set; }
		public float Top { get; set; }
		public float Right { get; set; }
		public float Bottom { get; set; }
		public void Set (float left, float top, float right, float bottom) { Left = left; Top = top; Right = right; Bottom = bottom; }
	}

	public class Point : Java.Lang.Object { }

	/// <summary>A 3x3 matrix kept as its nine values (identity to start).</summary>
	public class Matrix : Java.Lang.Object
	{
		readonly float [] values = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
		public void GetValues (float [] v) => Array.Copy (values, v, 9);
		public void SetValues (float [] v) => Array.Copy (v, values, 9);
	}

	public class PathEffect : Java.Lang.Object { }

	public class DashPathEffect : PathEffect
	{
		protected DashPathEffect (IntPtr javaReference, JniHandleOwnership transfer) { }
	}

	/// <summary>A decoded image file: its path and size; Compress writes the file's bytes.</summary>
	public sealed class Bitmap : Java.Lang.Object
	{
		/// <summary>
		/// ByteCount is the file's size on disk, not the decoded pixel memory that Android reports.
		/// </summary>
		internal Bitmap (string path) { Path = path; ByteCount = (int) new FileInfo (path).Length; }
		public string Path { get; }
		public int ByteCount { get; }

		/// <summary>
		/// Format and quality are ignored and the original file's bytes are copied as they are;
		/// Android re-encodes the pixels.
		/// </summary>
		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			using (var file = File.OpenRead (Path))
				file.CopyTo (stream);
			return true;
		}

		public sealed class CompressFormat : Java.Lang.Enum
		{
			CompressFormat (string name) : base (name) { }
			public static CompressFormat Jpeg { get; } = new CompressFormat ("JPEG");
		}
	}

	public class BitmapFactory : Java.Lang.Object
	{
		/// <summary>
		/// Any existing file yields a Bitmap, since nothing is decoded; Android returns null for a
		/// file it cannot decode.
		/// </summary>
		public static Bitmap DecodeFile (string pathName) => File.Exists (pathName) ? new Bitmap (pathName) : null;
	}
}

namespace Android.Graphics.Drawables
{
	public abstract class Drawable : Java.Lang.Object { }

	public class ColorDrawable : Drawable
	{
		public ColorDrawable () { }
		public ColorDrawable (Color color) { Color = color; }
		public Color Color { get; set; }
	}

	public class BitmapDrawable : Drawable { }
}
