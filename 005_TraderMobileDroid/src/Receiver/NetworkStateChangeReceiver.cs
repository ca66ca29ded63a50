/*
 * Broadcast receiver whose OnReceive override has an empty body, so received broadcasts do
 * nothing.
 */
using Android.Content;
using Android.Net;
using Android.App;

namespace TraderMobileDroid.Receiver
{
    public class NetworkStateChangeReceiver : BroadcastReceiver
    {
        public async override void OnReceive(Context context, Intent intent)
        {
        }
    }
}
