// Stand-in for the Java class library as bound by Xamarin.Android (Java.Lang, Java.IO, Java.Math,
// Java.Util): plain managed classes; a Java.Lang.Object's handle lives in the JNIEnv stand-in's table.
using System;
using System.Globalization;
using Android.Runtime;

namespace Java.Lang
{
	public partial class Object : IJavaObject, IDisposable
	{
		IntPtr handle;

		public Object () { }

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle != IntPtr.Zero)
				SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;
		protected virtual IntPtr ThresholdClass => JNIEnv.FindClass (typeof (Object));
		protected virtual Type ThresholdType => typeof (Object);

		/// <summary>
		/// The transfer argument is ignored here, unlike Xamarin.Android, which uses it to decide
		/// whether to keep, copy or release the given JNI reference.
		/// </summary>
		protected void SetHandle (IntPtr value, JniHandleOwnership transfer) => SetHandleInternal (value);

		internal void SetHandleInternal (IntPtr value)
		{
			handle = value;
			JavaPeers.SetPeer (value, this);
		}

		/// <summary>The handle, made on first need for objects created on the managed side.</summary>
		internal IntPtr EnsureHandle ()
		{
			if (handle == IntPtr.Zero)
				SetHandleInternal (JavaPeers.NewObject (JavaPeers.JniName (GetType ()), this));
			return handle;
		}

		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T) JavaPeers.GetObject (handle, typeof (T));
		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> (T) JavaPeers.GetObject (handle, typeof (T));

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Empty in this stub; in Xamarin.Android, disposing releases the object's JNI reference.
		/// </summary>
		protected virtual void Dispose (bool disposing) { }

		public static implicit operator Object (string value) => value == null ? null : new String (value);
		public static implicit operator Object (int value) => new Integer (value);
		public static explicit operator int (Object value) => ((Integer) value).IntValue ();
	}

	/// <summary>Boxed Java values: equal when their values are.</summary>
	public abstract class Value<T> : Object
	{
		protected readonly T value;
		protected Value (T value) { this.value = value; }
		public override bool Equals (object obj) => obj is Value<T> v && Equals (v.value, value);
		public override int GetHashCode () => value.GetHashCode ();
		public override string ToString () => Convert.ToString (value, CultureInfo.InvariantCulture);
	}

	public abstract class Number : Value<double>
	{
		protected Number (double value) : base (value) { }
		public int IntValue () => (int) value;
	}

	public sealed class Integer : Number
	{
		public Integer (int value) : base (value) { }
		public override string ToString () => IntValue ().ToString (CultureInfo.InvariantCulture);
	}

	public sealed class Double : Number
	{
		Double () : base (0) { }
		public static string ToString (double d) => d.ToString ("R", CultureInfo.InvariantCulture);
	}

	public interface ICharSequence : IJavaObject
	{
		string ToString ();
	}

	public sealed class String : Value<string>, ICharSequence
	{
		public String () : base ("") { }
		public String (string value) : base (value ?? "") { }
		public override string ToString () => value;
	}

	public interface IRunnable : IJavaObject
	{
		void Run ();
	}

	/// <summary>A Java enum constant: its text is its name.</summary>
	public abstract class Enum : Object
	{
		readonly string name;
		protected Enum () { }
		internal Enum (string name) { this.name = name; }
		protected Enum (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) { }
		public override string ToString () => name ?? base.ToString ();
	}

	public class Throwable : System.Exception, IJavaObject
	{
		public Throwable () { }
		public Throwable (string message) : base (message) { }
		/// <summary>
		/// Always zero in this stub, unlike Xamarin.Android, where a Throwable is a Java peer with
		/// its own handle.
		/// </summary>
		public IntPtr Handle => IntPtr.Zero;
		public void PrintStackTrace () => Console.Error.WriteLine (this);
		public void Dispose () { }
	}

	public class Exception : Throwable
	{
		public Exception (string message) : base (message) { }
	}

	public class RuntimeException : Exception
	{
		public RuntimeException (string message) : base (message) { }
	}

	public class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException (string message) : base (message) { }
	}
}

namespace Java.IO
{
	using System.IO;
	using System.Linq;

	public class File : Java.Lang.Object
	{
		public File (string path) { Path = path; }
		public string Path { get; }
		public string AbsolutePath => System.IO.Path.GetFullPath (Path);
		public bool IsDirectory => Directory.Exists (Path);
		public bool IsFile => System.IO.File.Exists (Path);
		public long Length () => IsFile ? new FileInfo (Path).Length : 0;

		public bool Delete ()
		{
			try {
				if (IsDirectory)
					Directory.Delete (Path);
				else if (IsFile)
					System.IO.File.Delete (Path);
				else
					return false;
				return true;
			} catch (IOException) {
				return false;
			}
		}

		/// <summary>
		/// Entries come back sorted by path here, while Java's listFiles promises no order.
		/// </summary>
		public File [] ListFiles () => IsDirectory ? Directory.GetFileSystemEntries (Path).OrderBy (p => p).Select (p => new File (p)).ToArray () : null;
		public override string ToString () => Path;
	}
}

namespace Java.Math
{
	public enum RoundOptions { Down = 1, Ceiling = 2, Floor = 3, HalfUp = 4, HalfEven = 6 }

	public class BigDecimal : Java.Lang.Number
	{
		readonly decimal exact;
		readonly int scale = -1;

		/// <summary>
		/// The cast to decimal keeps only about fifteen significant digits, unlike Java, whose
		/// BigDecimal(double) holds the double's exact binary value, so 0.1 stays 0.1 here.
		/// </summary>
		public BigDecimal (double value) : this ((decimal) value) { }
		public BigDecimal (string value) : this (decimal.Parse (value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture)) { }
		BigDecimal (decimal value, int scale = -1) : base ((double) value) { exact = value; this.scale = scale; }

		public BigDecimal SetScale (int newScale, RoundOptions roundingMode)
		{
			var mode = roundingMode == RoundOptions.HalfEven ? MidpointRounding.ToEven
				: roundingMode == RoundOptions.Down ? MidpointRounding.ToZero
				: roundingMode == RoundOptions.Floor ? MidpointRounding.ToNegativeInfinity
				: roundingMode == RoundOptions.Ceiling ? MidpointRounding.ToPositiveInfinity
				: MidpointRounding.AwayFromZero;
			return new BigDecimal (decimal.Round (exact, newScale, mode), newScale);
		}

		public string ToPlainString () => scale < 0 ? exact.ToString (System.Globalization.CultureInfo.InvariantCulture) : exact.ToString ("F" + scale, System.Globalization.CultureInfo.InvariantCulture);
		public override string ToString () => ToPlainString ();
	}
}

namespace Java.Util
{
	public class ArrayList : Android.Runtime.JavaList<Java.Lang.Object> { }
}
