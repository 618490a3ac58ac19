/*
 * Builds a user control with a centred note docked at the top and a button docked at the bottom;
 * the owner supplies the button's action through SetQueryClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaLix.CustomView
{
    /// <summary>
    /// Shown in place of an empty result: a note and a query button.
    /// </summary>
    class RemoteQueryEmptyControl : UserControl
    {
        private readonly Button mQueryButton;

        public RemoteQueryEmptyControl()
        {
            Label note = new Label
            {
                Text = "没有找到插件",
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Top,
                Height = 40,
            };
            mQueryButton = new Button
            {
                Text = "查询",
                Dock = DockStyle.Bottom,
                Height = 30,
            };
            this.Controls.Add(note);
            this.Controls.Add(mQueryButton);
        }

        public void SetQueryClick(EventHandler handler)
        {
            // Handlers accumulate: calling this twice makes each click run both handlers.
            mQueryButton.Click += handler;
        }
    }
}
