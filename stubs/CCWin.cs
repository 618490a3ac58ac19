// Stand-in for the CCWin skin library, which no package registry serves: each type is the
// plain WinForms control its use implies, with just the members this program touches;
// properties keep their values. No skinning or drawing is done.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin
{
    /// <summary>
    /// Gives each skin type its plain WinForms base, with auto-properties that only store what is
    /// set, so no property here changes how a form, tab, panel, label or button looks. SkinToolTip
    /// is the one type that paints, and it draws the standard tooltip background, border and text
    /// once OwnerDraw is on.
    /// </summary>
    public enum TitleType
    {
        EffectTitle
    }

    public class CCSkinMain : Form
    {
        public Image Back { get; set; }
        public Image CloseDownBack { get; set; }
        public Image CloseMouseBack { get; set; }
        public Image CloseNormlBack { get; set; }
        public Image MaxDownBack { get; set; }
        public Image MaxMouseBack { get; set; }
        public Image MaxNormlBack { get; set; }
        public Image MiniDownBack { get; set; }
        public Image MiniMouseBack { get; set; }
        public Image MiniNormlBack { get; set; }
        public Image RestoreDownBack { get; set; }
        public Image RestoreMouseBack { get; set; }
        public Image RestoreNormlBack { get; set; }
        public bool BackShade { get; set; }
        public bool CanResize { get; set; }
        public bool ShowDrawIcon { get; set; }
        public Font CaptionFont { get; set; }
        public Size CloseBoxSize { get; set; }
        public Size MaxSize { get; set; }
        public Size MiniSize { get; set; }
        public Color EffectBack { get; set; }
        public Color TitleColor { get; set; }
        public Point TitleOffset { get; set; }
        public int EffectWidth { get; set; }
        public int Radius { get; set; }
        public double SkinOpacity { get; set; }
        public TitleType EffectCaption { get; set; }
        public RoundStyle RoundStyle { get; set; }
    }

    public class SkinToolTip : ToolTip
    {
        public SkinToolTip(IContainer container) : base(container)
        {
            // The designer turns OwnerDraw on for the skin's own painting; this paints the plain tip.
            Draw += (sender, e) => { e.DrawBackground(); e.DrawBorder(); e.DrawText(); };
        }
    }
}

namespace CCWin.SkinClass
{
    public enum ControlState
    {
        Normal
    }

    public enum RoundStyle
    {
        None,
        All,
        Bottom
    }
}

namespace CCWin.SkinControl
{
    public enum AnimationType
    {
        HorizSlide
    }

    public enum ArtTextStyle
    {
        Forme
    }

    public class SkinTabControl : TabControl
    {
        public enum ePageImagePosition
        {
            Top
        }

        public AnimationType AnimatorType { get; set; }
        public Rectangle CloseRect { get; set; }
        public Image HeadBack { get; set; }
        public bool IcoStateSwitch { get; set; }
        public Size ImgSize { get; set; }
        public Point ImgTxtOffset { get; set; }
        public Image PageArrowDown { get; set; }
        public Image PageArrowHover { get; set; }
        public Image PageCloseHover { get; set; }
        public Image PageCloseNormal { get; set; }
        public Image PageDown { get; set; }
        public Image PageHover { get; set; }
        public Image PageNorml { get; set; }
        public Color PageDownTxtColor { get; set; }
        public Color PageHoverTxtColor { get; set; }
        public Color PageNormlTxtColor { get; set; }
        public ePageImagePosition PageImagePosition { get; set; }
        public ContentAlignment PageTextAlign { get; set; }
    }

    public class SkinTabPage : TabPage
    {
        public Image TabItemImage { get; set; }
    }

    public class SkinPanel : Panel
    {
        public Rectangle BackRectangle { get; set; }
        public Color BorderColor { get; set; }
        public ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
        public RoundStyle RoundStyle { get; set; }
    }

    public class SkinLabel : Label
    {
        public ArtTextStyle ArtTextStyle { get; set; }
        public Color BorderColor { get; set; }
    }

    public class SkinButton : Button
    {
        public ControlState ControlState { get; set; }
        public Image DownBack { get; set; }
        public Image MouseBack { get; set; }
        public Image NormlBack { get; set; }
    }

    public class SkinChatRichTextBox : RichTextBox
    {
        public Control SelectControl { get; set; }
        public int SelectControlIndex { get; set; }
        public Point SelectControlPoint { get; set; }
    }
}

namespace CSkin
{
    // Only `using CSkin;` is written in the program; this type just makes the namespace exist.
    internal static class NamespaceMarker
    {
    }
}
