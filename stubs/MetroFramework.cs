// Stand-in for the MetroFramework UI library, which no package registry serves: each type is
// the plain WinForms control its use implies, with just the members this program touches;
// properties keep their values. No styling or drawing is done.
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroColorStyle
    {
        Black,
        Silver,
        Blue,
        Green,
        Red
    }

    public enum MetroThemeStyle
    {
        Light
    }

    public enum MetroTextBoxSize
    {
        Medium
    }

    public enum MetroLabelWeight
    {
        Regular,
        Bold
    }

    public enum MetroTabControlWeight
    {
        Regular
    }
}

namespace MetroFramework.Controls
{
    public enum MetroScrollOrientation
    {
        Vertical
    }

    public class MetroButton : Button
    {
        public bool UseSelectable { get; set; }
    }

    public class MetroTabControl : TabControl
    {
        public MetroTabControlWeight FontWeight { get; set; }
        public MetroColorStyle Style { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }

    public class MetroTabPage : TabPage
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }

    public class MetroPanel : Panel
    {
        public bool HorizontalScrollbarBarColor { get; set; }
        public bool HorizontalScrollbarHighlightOnWheel { get; set; }
        public int HorizontalScrollbarSize { get; set; }
        public bool VerticalScrollbarBarColor { get; set; }
        public bool VerticalScrollbarHighlightOnWheel { get; set; }
        public int VerticalScrollbarSize { get; set; }
    }

    public class MetroScrollBar : VScrollBar
    {
        public int MouseWheelBarPartitions { get; set; }
        public MetroScrollOrientation Orientation { get; set; }
        public int ScrollbarSize { get; set; }
        public bool UseSelectable { get; set; }
    }

    public class MetroGrid : DataGridView
    {
    }

    public class MetroLabel : Label
    {
        public MetroLabelWeight FontWeight { get; set; }
        public MetroColorStyle Style { get; set; }
    }

    public class MetroTextBox : TextBox
    {
        // The button shown at the right edge of the box (search button in this program).
        public class MetroTextButton : Button
        {
            public MetroColorStyle Style { get; set; }
            public MetroThemeStyle Theme { get; set; }
            public bool UseSelectable { get; set; }
        }

        private bool mShowButton;

        public MetroTextBox()
        {
            CustomButton = new MetroTextButton { Dock = DockStyle.Right, Visible = false };
            Controls.Add(CustomButton);
        }

        public MetroTextButton CustomButton { get; private set; }
        public MetroTextBoxSize FontSize { get; set; }
        public bool IconRight { get; set; }
        /// <summary>
        /// PromptText and WaterMark are only kept here, never shown; MetroFramework's MetroTextBox
        /// displays its prompt text as a hint while the box is empty.
        /// </summary>
        public string PromptText { get; set; }
        public bool ShowClearButton { get; set; }
        public bool UseSelectable { get; set; }
        public string WaterMark { get; set; }
        public Color WaterMarkColor { get; set; }
        public Font WaterMarkFont { get; set; }

        public bool ShowButton
        {
            get { return mShowButton; }
            set
            {
                mShowButton = value;
                CustomButton.Visible = value;
            }
        }
    }
}
