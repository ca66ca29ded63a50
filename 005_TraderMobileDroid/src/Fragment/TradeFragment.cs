/*
 * Trade page fragment that only inflates a fixed layout and adds no behaviour of its own.
 */
using Android.OS;
using Android.Views;

namespace TraderMobileDroid.Fragment
{
    ///
    /// 暂时未实现的交易主页
    ///
    public class TradeFragment : FragmentBase
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // false leaves attaching the inflated view to the fragment's container.
            return inflater.Inflate(Resource.Layout.trade_frag_layout, container, false);
        }
    }
}
