/*
 * Declares a user view model contract: a UserProfile property, async calls that fetch the profile
 * and update the nickname, gender or avatar, and events that report failures, denied access and
 * the success of each update.
 */
using System.IO;
using System.Threading.Tasks;
using Obneria.TraderMobilePortableDataType;
using static TraderMobilePortableLib.DataType.EventHandlers;

namespace TraderMobilePortableLib.User.Interface
{
    public interface IUserViewModel
    {
        UserProfile UserProfile { get; }
        Task GetUserProfileAsync();
        Task UpdateNickNameAsync(string nickName);
        Task UpdateUserGenderAsync(Gender gender);
        Task UpdateUserAvatarJPGAsync(Stream avatarStream);

        // event
        event PropertyChangedEventHandler OnPropertyChanged;
        /// <summary>
        /// Fetching the profile declares only a failure event, while each of the three updates has
        /// both a success and a failure event.
        /// </summary>
        event OnGetUserProfileFailedEventHandler OnGetUserProfileFailed;
        event OnAuthAccessDeniedEventHandler OnAuthAccessDenied;
        event OnUpdateUserAvatarFailedHandler OnUpdateUserAvatarFailed;
        event OnUpdateUserAvatarSuccessHandler OnUpdateUserAvatarSuccess;

        event OnUpdateUserGenderFailedHandler OnUpdateUserGenderFailed;
        event OnUpdateUserGenderSuccessHandler OnUpdateUserGenderSuccess;

        event OnUpdateNickNameFailedHandler OnUpdateNickNameFailed;
        event OnUpdateNickNameSuccessHandler OnUpdateNickNameSuccess;
    }
}
