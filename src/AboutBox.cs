/*
 * Fixed dialog whose centred label shows the assembly's name above its version; OK, which is also
 * the Enter default, closes it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Scroller
{
    /// <summary>
    /// The program's name and version
    /// </summary>
    public class AboutBox : Form
    {
        private Label nameLabel;
        private Button okButton;

        public AboutBox()
        {
            InitializeComponent();
            AssemblyName assembly = typeof(AboutBox).Assembly.GetName();
            // Name and version come from the built assembly's metadata.
            this.nameLabel.Text = assembly.Name + Environment.NewLine + "Version " + assembly.Version;
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Location = new Point(12, 12);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(236, 40);
            this.nameLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(92, 61);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 23);
            this.okButton.TabIndex = 0;
            this.okButton.Text = "OK";
            // 
            // AboutBox
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(260, 96);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
