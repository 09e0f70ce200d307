/*
 * Shows a fixed dialog with a read-only, scrollable text on the ticker's mouse actions, keys and
 * settings; Close or Escape dismisses it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Scroller
{
    /// <summary>
    /// The program's help: the mouse, the keys and the settings
    /// </summary>
    public class HelpForm : Form
    {
        /// <summary>
        /// Lines end in "\r\n" because a multi-line TextBox breaks lines only on that pair, and
        /// tabs separate each key from its action in the KEYS list. The text describes behaviour
        /// implemented in other classes, so it has to change along with that behaviour, and a test
        /// looks for several of its phrases.
        /// </summary>
        private const string HelpText =
            "MOUSE\r\n" +
            "Hover over the ticker to pause it; move away to resume.\r\n" +
            "Roll the wheel to jump through the text, which then glides to a stop.\r\n" +
            "Press the left button to drag the ticker; release it to open the menu.\r\n" +
            "A moved ticker snaps to a screen edge within 10 pixels and keeps its place.\r\n" +
            "Left-click the tray icon to hide or show the ticker; right-click it for the menu.\r\n" +
            "\r\n" +
            "KEYS\r\n" +
            "+ / - (numpad)\tfaster / slower\r\n" +
            "H / V\tscroll horizontally / vertically\r\n" +
            "S\topen the settings\r\n" +
            "0-9 (numpad)\tjump to the start, or to that tenth of the text\r\n" +
            "F1\tthis help\r\n" +
            "\r\n" +
            "SETTINGS\r\n" +
            "Messages: Add, Remove (or right-click the list), edit the selected text below the list, " +
            "tick a message to show it, untick it to hide it.\r\n" +
            "Colours: background, default text and the selected message; Reset gives every message the default text colour.\r\n" +
            "Font: family, size, bold, smooth and centred (centred for vertical scrolling only).\r\n" +
            "Scrolling Direction: vertically or horizontally, and reverse.\r\n" +
            "Scroll Speed, Mouse Wheel Speed and Transparency: the sliders.\r\n" +
            "Read from Text File: choose a file with \"...\" and tick the box to scroll its lines instead of the messages.\r\n" +
            "Autostart: start the ticker with your session.\r\n" +
            "Active Time: show the ticker only between two times, written HH:MM-HH:MM, for example 08:30-17:00.\r\n" +
            "Borderless and Always on Top: the ticker's window.\r\n" +
            "Everything is kept for the next start.";

        private TextBox helpTextBox;
        private Button closeButton;

        public HelpForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text box's TabIndex of 1 gives first focus to Close. As CancelButton with a Cancel
        /// result, Close also answers Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.helpTextBox = new TextBox();
            this.closeButton = new Button();
            this.SuspendLayout();
            // 
            // helpTextBox
            // 
            this.helpTextBox.Location = new Point(12, 12);
            this.helpTextBox.Multiline = true;
            this.helpTextBox.Name = "helpTextBox";
            this.helpTextBox.ReadOnly = true;
            this.helpTextBox.ScrollBars = ScrollBars.Vertical;
            this.helpTextBox.Size = new Size(500, 330);
            this.helpTextBox.TabIndex = 1;
            this.helpTextBox.Text = HelpText;
            // 
            // closeButton
            // 
            this.closeButton.DialogResult = DialogResult.Cancel;
            this.closeButton.Location = new Point(437, 351);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new Size(75, 23);
            this.closeButton.TabIndex = 0;
            this.closeButton.Text = "Close";
            // 
            // HelpForm
            // 
            this.CancelButton = this.closeButton;
            this.ClientSize = new Size(524, 386);
            this.Controls.Add(this.helpTextBox);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Help";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
