/*
 * Holds the string keys that buttons and models send through the event buses, grouped by the
 * window or model that uses them. Each value comes from nameof, so renaming a constant also
 * changes the string dispatched and listened for. A game_event text set on a GameButton elsewhere
 * has to stay equal to it.
 */
namespace Code.Game_hotfix.Module.View
{
    // Event keys of the windows' buttons and models; each value is the member's own name.
    public static class BottomEvt
    {
        /// <summary>
        /// Resolves to the text "CLICK_BOTTOM_BUTTON".
        /// </summary>
        public const string CLICK_BOTTOM_BUTTON = nameof(CLICK_BOTTOM_BUTTON);
    }

    public static class DainlyEvt
    {
        public const string CLICK_TO_HIDE_BOTTOM_WINDOW = nameof(CLICK_TO_HIDE_BOTTOM_WINDOW);
    }

    public static class GameSysEvent
    {
        /// <summary>
        /// Lower-case, so its string is "update_user_book_info", unlike the upper-case click keys.
        /// </summary>
        public const string update_user_book_info = nameof(update_user_book_info);
    }

    public static class MainBottomWinEvt
    {
        public const string CLICK_TO_CLOSE_MAIN_BOTTOM_WIN = nameof(CLICK_TO_CLOSE_MAIN_BOTTOM_WIN);
        public const string CLICK_TO_OPEN_PRACTISE_WORD_LIST = nameof(CLICK_TO_OPEN_PRACTISE_WORD_LIST);
        public const string CLICK_TO_LOAD_START_PRACTISE = nameof(CLICK_TO_LOAD_START_PRACTISE);
    }

    /// <summary>
    /// The buses look keys up only by their text, so equal names in two classes would be the same
    /// event.
    /// </summary>
    public static class MainPageWinEvt
    {
        public const string CLICK_TO_CHANGE_BOOK = nameof(CLICK_TO_CHANGE_BOOK);
        public const string CLICK_TO_CHANGE_DAILY_VIEW = nameof(CLICK_TO_CHANGE_DAILY_VIEW);
        public const string CLICK_OPEN_LEARN_PAGE = nameof(CLICK_OPEN_LEARN_PAGE);
        public const string CLICK_TO_OPEN_SEARCH_PAGE = nameof(CLICK_TO_OPEN_SEARCH_PAGE);
        public const string CLICK_TO_CHANGE_LEARN_COUNT = nameof(CLICK_TO_CHANGE_LEARN_COUNT);
        public const string CLICK_TO_VIEW_DAY = nameof(CLICK_TO_VIEW_DAY);
        public const string CLICK_TO_OPEN_USER_REDCOIN_VIEW = nameof(CLICK_TO_OPEN_USER_REDCOIN_VIEW);
        public const string CLICK_OPEN_LOADING_LEARN = nameof(CLICK_OPEN_LOADING_LEARN);
    }

    public static class PackPairEvt
    {
        public const string CLICK_TO_CLOSE_PRACTISE_PAGE = nameof(CLICK_TO_CLOSE_PRACTISE_PAGE);
        public const string CLICK_TO_CHOOSE_LETTER_BUTTON = nameof(CLICK_TO_CHOOSE_LETTER_BUTTON);
        public const string CLICK_TO_CHOOSE_EXPLAIN_BUTTON = nameof(CLICK_TO_CHOOSE_EXPLAIN_BUTTON);
    }
}
