/*
 * Fixed pixel sizes for category items: 24 high, 160 wide.
 */
namespace TelsaLix.UI
{
    class UIValue
    {
        public const int CATEGORY_ITEM_HEIGHT = 24;
        public const int CATEGORY_ITEM_WIDTH = 160;
    }
}
