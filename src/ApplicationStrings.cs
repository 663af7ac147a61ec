/*
 * Holds the window's fixed texts, the server names, prompts and sign-in messages for online
 * accounts, and the OPTION list of account kinds. Every member is a compile-time constant except
 * CaptionWindow.CANCEL, which is read from the numbered string table on each access.
 */
namespace TelraNix
{
    // Plain texts of the window and the fixed values the online sign-in uses.
    internal static class ApplicationStrings
    {
        public const string quit_question = "A conversion is running. Stop it before you quit.";
        public const string quit_confirmation = "Do you want to quit?";
        public const string github_url = "https://github.com/telranix/telranix";
        /// <summary>
        /// The escaped literal is one backslash character.
        /// </summary>
        public const string BackSlash = "\\";
        public const string error_only_one_folder = "Please drop only one folder.";
    }

    /// <summary>
    /// CANCEL is a property, not a const, so unlike the other members it cannot be used as a switch
    /// case label.
    /// </summary>
    internal static class CaptionWindow
    {
        /// <summary>
        /// The leading '@' makes this an address domain suffix rather than a host name.
        /// </summary>
        public const string FOLDER_GMAIL = "@gmail.com";
        public const string FOLDER_IMAP = "";
        public const string BASIC_HOST_GMAIL = "imap.gmail.com";
        public const string BASIC_HOST_EXCHANGE = "outlook.office365.com";
        public const string BASIC_HOST_POP = "imap.mail.yahoo.com";
        public const string BASIC_HOST_LOTUS = "imap.notes.example.com";
        public const string BASIC_HOST_IMAP = "imap.mail.yahoo.com";
        public const string ALT_HOST_LOTUS = "mail.notes.example.com";
        public const string ALT_HOST_LOTUS_2 = "imap2.notes.example.com";
        public const string PREFIX_FOLDER = "INBOX/";
        /// <summary>
        /// Each *_BLANK prompt names one account kind, while EXCHANGE_SOAP_BLANK and
        /// EXCHANGE_PORT_BLANK ask for server details instead of credentials.
        /// </summary>
        public const string HOST_GMAIL_BLANK = "Please enter your Gmail account and password.";
        public const string HOST_LOTUS_BLANK = "Please enter your Lotus Notes account and password.";
        public const string HOST_POP_BLANK = "Please enter your Yahoo account and password.";
        public const string HOST_IMAP_BLANK = "Please enter your IMAP account and password.";
        public const string HOST_EXCHANGE_BLANK = "Please enter your Office 365 account and password.";
        public const string HOST_COM_EXCHANGE_BLANK = "Please enter your Exchange account and password.";
        public const string EXCHANGE_SOAP_BLANK = "Please enter the server name.";
        public const string EXCHANGE_PORT_BLANK = "Please enter the server port.";
        public const string NORMAL_LIB_01 = "Could not sign in. Check the account and that IMAP access is enabled.";
        public const string NORMAL_LIB_02 = "Could not sign in to Office 365. Check the account and password.";
        public const string NORMAL_LIB_03 = "Could not sign in. Check the account, password and server settings.";
        public const string HOST_COMMON_LIB = "Could not connect to the server.";
        // The run button's stop caption: buttonConvert_Click takes a click on it as a stop request.
        public static string CANCEL => StringTable.Instance.Get(4596);
    }

    /// <summary>
    /// No values are given, so the members number 0 to 5 in declaration order. Inserting or
    /// reordering members changes the number behind each name.
    /// </summary>
    internal enum OPTION
    {
        GMAIL,
        LOTUS,
        POP3,
        IMAP,
        MSEXCHANGE,
        COM_EXCHANGE
    }
}
