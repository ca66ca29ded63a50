using Android.Views;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics.Drawables;
using TraderMobileDroid.Utils;
using TraderMobilePortableLib.ProductMeta.Interface;
using TraderMobilePortableLib.ProductMeta.Model;
using TraderMobileDroid.Adapter;
using Obneria.TraderMobilePortableDataType;
using Android.Widget;
using Android.Graphics.Drawables.Shapes;
using Android.Graphics;
using Android.Support.V4.Widget;
using Android.Support.V4.Content;
using PortableCSharpLib.WebApi;
using static PortableCSharpLib.Extension;

namespace TraderMobileDroid.Dialog
{
    /// <summary>
    /// 对话框基类，Dialog
    /// </summary>
    public class DialogFragmentBase : Android.Support.V4.App.DialogFragment
    {
    }
}
