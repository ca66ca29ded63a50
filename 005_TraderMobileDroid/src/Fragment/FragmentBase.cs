/*
 * Empty base class over the support-library Fragment, extended by NeedInitFragmentBase.
 */
namespace TraderMobileDroid.Fragment
{
	public class FragmentBase : Android.Support.V4.App.Fragment
	{
	}
}
