/*
 * Collects a new message's text: Enter breaks lines in the box, OK or Cancel sets the result, and
 * callers read messageTextBox afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Scroller
{
    /// <summary>
    /// Asks for the text of a new message
    /// </summary>
    public class AddMessageDialog : Form
    {
        public TextBox messageTextBox;
        private Button okButton;
        private Button cancelButton;

        public AddMessageDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.messageTextBox = new TextBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // messageTextBox
            // 
            this.messageTextBox.AcceptsReturn = true;
            this.messageTextBox.Location = new Point(12, 12);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.Name = "messageTextBox";
            this.messageTextBox.ScrollBars = ScrollBars.Vertical;
            this.messageTextBox.Size = new Size(311, 80);
            this.messageTextBox.TabIndex = 0;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(167, 101);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(248, 101);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // AddMessageDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(335, 136);
            this.Controls.Add(this.messageTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddMessageDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Add Message";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
