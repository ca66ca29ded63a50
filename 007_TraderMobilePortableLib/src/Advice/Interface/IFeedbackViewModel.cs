/*
 * Contract for submitting user feedback, whose outcome is reported only through the success and
 * failure events since the task carries no result.
 */
using System.Threading.Tasks;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.Advice.Interface
{
    public interface IFeedbackViewModel
    {
        Task CommitFeedbackAsync(string content, string contactInfo);

        event OnCommitFeedbackFailedHandler OnCommitFeedbackFailed;
        event OnCommitFeedbackSuccessHandler OnCommitFeedbackSuccess;
    }
}
