/*
 * Holds five shade and box-drawing characters as named constants in one class.
 */
namespace DesktopDockUI.Helpers
{
    public class UnicodeChars
    {
        public const char RULES_CHAR_SWAP_1 = '░';
        public const char RULES_CHAR_SWAP_2 = '▒';
        public const char RULES_CHAR_SWAP_3 = '▓';
        public const char RULES_CHAR_SWAP_4 = '╞';
        public const char RULES_CHAR_SWAP_5 = '╟';
    }
}
