/*
 * Declares a handler delegate taking a sender and an integer return code.
 */
namespace TraderMobileDroid.Utils
{
    class EventHandlers
    {
        public delegate void NetworkErrorDialogDismissEventHandler(object sender, int returnCode);
    }
}
