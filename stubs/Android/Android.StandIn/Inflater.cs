// Stand-in for Android's layout inflater: builds the view tree of Resources/layout/<Name>.xml.
// Element names: plain ones are Android.Widget / Android.Views / Android.Webkit types, dotted Java
// names are capitalised segment by segment (android.support.v4.view.ViewPager ->
// Android.Support.V4.View.ViewPager), the app's own views use their managed full name.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.StandIn
{
	/// <summary>The attributes of one layout element, by local name.</summary>
	class AttributeSet : Java.Lang.Object, IAttributeSet
	{
		readonly Dictionary<string, string> values = new Dictionary<string, string> ();

		internal AttributeSet (XElement e)
		{
			foreach (var a in e.Attributes ().Where (a => !a.IsNamespaceDeclaration))
				if (a.Name.Namespace == Res.AndroidNs || !values.ContainsKey (a.Name.LocalName))
					values [a.Name.LocalName] = a.Value;
		}

		internal string this [string name] => values.TryGetValue (name, out var v) ? v : null;
		internal bool Has (string name) => values.ContainsKey (name);
	}

	static class Inflater
	{
		[ThreadStatic] internal static Context Creating;

		internal static View Inflate (Context context, int layout, ViewGroup root, bool attach)
		{
			var doc = Res.Layout (layout);
			var e = doc.Root;
			if (e.Name.LocalName == "merge") {
				if (root == null || !attach)
					throw new InflateException ("<merge /> can be used only with a valid ViewGroup root and attachToRoot=true");
				Children (context, e, root);
				return root;
			}
			var view = Create (context, e, root);
			if (root != null && attach) {
				root.AddView (view);
				return root;
			}
			return view;
		}

		static View Create (Context context, XElement e, ViewGroup parent)
		{
			if (e.Name.LocalName == "include") {
				var attrs = new AttributeSet (e);
				// An included layout whose root is a merge element throws here, because it is
				// inflated with attach false; Android instead adds the merge element's children
				// straight into the parent.
				var included = Inflate (context, Res.Id ("layout", attrs ["layout"].Substring (8)), parent, false);
				included.Apply (attrs);
				return included;
			}
			var set = new AttributeSet (e);
			var type = TypeOf (e.Name.LocalName == "view" ? set ["class"] : e.Name.LocalName);
			if (type == null || !typeof (View).IsAssignableFrom (type))
				throw new InflateException ($"Binary XML file line #{((IXmlLineInfo) e).LineNumber}: Error inflating class {e.Name.LocalName}");
			var view = New (type, context, set);
			view.Apply (set);
			// Every view gets layout params here, including the top view when no root is given,
			// where Android sets none. A missing layout_width or layout_height becomes
			// wrap_content here, where Android throws.
			view.LayoutParameters = new ViewGroup.MarginLayoutParams (Res.Size (set ["layout_width"]), Res.Size (set ["layout_height"]));
			if (view is ViewGroup group)
				Children (context, e, group);
			return view;
		}

		static void Children (Context context, XElement e, ViewGroup group)
		{
			// A requestFocus element is dropped here, while Android has it give focus to its
			// parent.
			foreach (var child in e.Elements ())
				if (child.Name.LocalName != "requestFocus")
					group.AddView (Create (context, child, group));
		}

		static View New (Type type, Context context, AttributeSet attrs)
		{
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var previous = Creating;
			Creating = context;
			try {
				View view;
				if (type.GetConstructor (flags, null, new [] { typeof (Context), typeof (IAttributeSet) }, null) is ConstructorInfo c2)
					view = (View) c2.Invoke (new object [] { context, attrs });
				else if (type.GetConstructor (flags, null, new [] { typeof (Context) }, null) is ConstructorInfo c1)
					view = (View) c1.Invoke (new object [] { context });
				else
					view = (View) type.GetConstructor (flags, null, new [] { typeof (IntPtr), typeof (JniHandleOwnership) }, null)
						.Invoke (new object [] { IntPtr.Zero, JniHandleOwnership.DoNotTransfer });
				view.Attach (context);
				return view;
			} catch (TargetInvocationException ex) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (ex.InnerException).Throw ();
				throw;
			} finally {
				Creating = previous;
			}
		}

		static readonly Dictionary<string, Type> types = new Dictionary<string, Type> ();

		internal static Type TypeOf (string element)
		{
			lock (types) {
				if (types.TryGetValue (element, out var known))
					return known;
				var candidates = element.Contains ('.')
					? new [] { string.Join (".", element.Split ('.').Select (s => char.ToUpperInvariant (s [0]) + s.Substring (1))), element }
					: new [] { "Android.Widget." + element, "Android.Views." + element, "Android.Webkit." + element };
				var type = Find (candidates);
				if (type == null && Res.App != null) {
					foreach (var name in Res.App.GetReferencedAssemblies ())
						try { Assembly.Load (name); } catch (Exception) { }
					type = Find (candidates);
				}
				return types [element] = type;
			}
		}

		static Type Find (string [] names)
		{
			foreach (var name in names)
				foreach (var a in AppDomain.CurrentDomain.GetAssemblies ())
					if (a.GetType (name) is Type t)
						return t;
			return null;
		}
	}
}
