/// <summary>
/// Friend and mail event ids, equal to the EventId members that FriendService and MailService
/// dispatch.
/// </summary>
public static class GEDEventType
{
    public const int reqFriendListSuccess = (int)EventId.updateFriendData;
    /// <summary>The followed (hidden lover) list, tab 2.</summary>
    public const int reqBlackListSuccess = (int)EventId.updateHiddendData;
    public const int reqRefreshPlayListInfo = (int)EventId.updatePlayerState;
    public const int reqFriendReqListSuccess = (int)EventId.updateAddListFormFriend;
    public const int reqInviteNumChanged = (int)EventId.pushInviteData;
    /// <summary>Carries the referrer id.</summary>
    public const int reqHadOrInputReferrerIdChanged = (int)EventId.pushAddInviteSuc;
    public const int mailEvent = (int)EventId.updateMaillList;
    /// <summary>Carries the mail id.</summary>
    public const int markmailIdIsRead = (int)EventId.ReadMailData;
    public const int mainTagIsRead = (int)EventId.MailReaPointTip;
}
