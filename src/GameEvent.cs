/// <summary>
/// Event ids for the chat, mail, mall, sign-in and update events; each equals the EventId member
/// that the listeners wait on.
/// </summary>
public static class GameEvent
{
    public const int HOT_FIX_UPDATE_PROGRESS_AUTO = (int)EventId.HotUpdateResProgress;
    public const int UI_CHAT_NEW_MESSAGE = (int)EventId.updataChatMessage;
    public const int UI_CHAT_EMOJI_ADD = (int)EventId.Chat_EmojiSelect;
    /// <summary>Chat tabs changed.</summary>
    public const int UI_CHAT_TAG_CUT = (int)EventId.addChatTag;
    public const int GE_CLIENT_MAIL_GUILD_CHAT = (int)EventId.addChatTag;
    /// <summary>Private unread messages changed.</summary>
    public const int UI_CHAT_PRIVATE_READ_CHANGE = (int)EventId.unReadPrivateChat;
    public const int GE_CLIENT_MAIL_SIGN_CHAT = (int)EventId.unReadPrivateChat;
    /// <summary>Team members changed, so the team tab may come or go.</summary>
    public const int UI_CHAT_MINI_TEAM_SET_PLAYER_STATE = (int)EventId.ChangeTeamMember;
    public const int GE_CLIENT_MALL_BUYSUCCESS_ITEM = (int)EventId.updataMallItemData;
    public const int GE_CLIENT_EXCHANGE_BUYSUCCESS_ITEM = (int)EventId.updateExStoreData;
    public const int GE_CLIENT_MAIL_GETMAIL = (int)EventId.updateMaillList;
    /// <summary>Carries the mail id.</summary>
    public const int GE_CLIENT_MAIL_READMAIL = (int)EventId.ReadMailData;
    /// <summary>Carries the mail id.</summary>
    public const int GE_CLIENT_MAIL_READ_ATTACHT = (int)EventId.GetMailItemList;
    public const int GE_CLIENT_MAIL_NOTICE = (int)EventId.MailReaPointTip;
    public const int GE_CLIENT_SIGNIn_SIGNSUCC = (int)EventId.TodaySignInSuc;
    /// <summary>Carries the reward id.</summary>
    public const int GE_CLIENT_SIGNIN_TODAY = (int)EventId.TodaySignGetBox;
    /// <summary>Carries the day id.</summary>
    public const int GE_CLIENT_SIGNIN_NEWUSERCHANGESTATE = (int)EventId.NewuserSigninSuc;
}
