/*
 * A settings window for the scroller's main form. On load it copies the main form's fields and the
 * static Data values into its controls while `initializing` is raised. After that, each control's
 * handler writes its value back to the main form or Data, and most handlers then ask the main form
 * to rebuild its canvas. Messages are listed in a checked list view whose items carry message ids
 * in `Tag`, and edits, colours and the active state are resolved through
 * `Functions.GetMessageFromID`. Closing saves Data, reapplies the timer and topmost state, and
 * clears `Data.settingsOpen`, which the constructor set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Scroller {
	
	public class SettingsDialog : Form {
		private MainForm mainForm;
		/// <summary>
		/// Set by the font size box and cleared by `delayTimer_Tick`; the tick applies a size only
		/// while this is true.
		/// </summary>
		private bool fontSizeChanging;
		/// <summary>
		/// True only during `SettingsDialog_Load`. Handlers raised by values set there read it to
		/// skip canvas rebuilds and direction, border and file side effects, though some field
		/// writes still happen.
		/// </summary>
		private bool initializing;
		private IContainer components;
		private Button closeButton;
		private GroupBox groupBox1;
		private RadioButton verticallyRadioButton;
		private RadioButton horizontallyRadioButton;
		private Label label2;
		private Label label1;
		private TrackBar speedTrackBar;
		private GroupBox groupBox2;
		private ListView messageListView;
		private ColumnHeader columnHeader1;
		private Button addButton;
		private TextBox messageTextBox;
		private Button removeButton;
		private Button canvasColorButton;
		private GroupBox groupBox3;
		private Button defaultTextColorButton;
		private Button messageTextColorButton;
		private Label label5;
		private Label label4;
		private Label label3;
		private CG.FontCombo.CGFontCombo fontComboBox;
		private GroupBox groupBox4;
		private Label label6;
		private CheckBox antiAliasCheckBox;
		public NumericUpDown fontSizeUpDown;
		private Button resetColorsButton;
		/// <summary>
		/// One-second timer that holds back font size changes, so quick steps within that second
		/// lead to a single font rebuild.
		/// </summary>
		private Timer delayTimer;
		private CheckBox centeredCheckBox;
		private CheckBox autostartCheckBox;
		private GroupBox groupBox5;
		private TrackBar opacityTrackBar;
		private Label label7;
		private Label label8;
		private ContextMenuStrip contextMenuStrip1;
		private ToolStripMenuItem removeToolStripMenuItem;
		public CheckBox boldCheckBox;
		private GroupBox groupBox6;
		private TrackBar wheelTrackBar;
		private Label label9;
		private Label label10;
		private CheckBox borderlessCheckBox;
		private Button fileButton;
		private TextBox filePathTextBox;
		private CheckBox readTxtCheckBox;
		private OpenFileDialog openFileDialog;
		private CheckBox autoHideCheckBox;
		private TextBox timeTextBox;
		private CheckBox topmostCheckBox;
		private CheckBox reverseCheckBox;

		/// <summary>
		/// Marks the settings window as open in Data; `SettingsDialog_FormClosed` marks it closed
		/// again.
		/// </summary>
		public SettingsDialog(MainForm mainForm) {
			this.InitializeComponent();
			this.mainForm = mainForm;
			Data.settingsOpen = true;
		}

		private void SettingsDialog_Load(object sender, EventArgs e) {
			this.initializing = true;
			if (this.mainForm.scrollHorizontally) {
				this.horizontallyRadioButton.Checked = true;
			} else {
				this.verticallyRadioButton.Checked = true;
			}
			this.reverseCheckBox.Checked = mainForm.reverse;
			this.autostartCheckBox.Checked = this.mainForm.autostart;
			this.speedTrackBar.Value = this.mainForm.speed;
			try {
				// The wheel slider accepts 10 to 60; a stored value outside that range throws and
				// the slider keeps its designer value of 20.
				this.wheelTrackBar.Value = this.mainForm.wheelSpeed;
			} catch {
			}
			try {
				// The opacity slider accepts 30 to 100; an out-of-range value leaves it at 30.
				this.opacityTrackBar.Value = this.mainForm.opacity;
			} catch {
			}
			// One try covers every assignment below. A single failure, such as a font size under
			// the up-down minimum of 6, skips all the assignments that follow it.
			try {
				this.canvasColorButton.ForeColor = this.mainForm.canvasColor;
				this.defaultTextColorButton.ForeColor = this.mainForm.defaultTextColor;
				this.boldCheckBox.Checked = this.mainForm.boldFont;
				this.fontSizeUpDown.Value = this.mainForm.fontSize;
				this.antiAliasCheckBox.Checked = this.mainForm.antiAlias;
				this.centeredCheckBox.Checked = this.mainForm.centerText;
				this.borderlessCheckBox.Checked = Data.borderless;
				this.topmostCheckBox.Checked = Data.topmost;
				this.filePathTextBox.Text = Data.textFilePath;
				this.readTxtCheckBox.Checked = Data.readTxt;
				this.autoHideCheckBox.Checked = Data.autoHide;
				this.timeTextBox.Text = Data.activeTime;
			} catch {
			}
			try {
				// Constructing a FontFamily for a font that isn't installed throws, so the combo
				// falls back to Arial.
				this.fontComboBox.SelectedFontFamily = new FontFamily(this.mainForm.fontName);
			} catch {
				this.fontComboBox.SelectedFontFamily = new FontFamily("Arial");
			}
			// Runs while still initializing, so the list is filled without a canvas rebuild.
			this.UpdateListView();
			this.initializing = false;
		}

		/// <summary>
		/// Data.Save runs before activeTime is copied from the form, so it reaches storage only
		/// through SaveAutoHide, not through Save; autoHide is already set when its box is toggled.
		/// </summary>
		private void SettingsDialog_FormClosed(object sender, FormClosedEventArgs e) {
			Data.Save();
			Data.autoHide = autoHideCheckBox.Checked;
			Data.activeTime = timeTextBox.Text;
			Data.SaveAutoHide();
			mainForm.ActivateTimer();
			mainForm.TopMost = Data.topmost;
			Data.settingsOpen = false;
		}

		/// <summary>
		/// Button coordinates are relative to `groupBox3`, so the point just under the button is
		/// converted through that group box to place the palette on screen.
		/// </summary>
		private void colorButton_Click(object sender, EventArgs e) {
			Button b = (Button)sender;
			Point location = new Point(b.Left, b.Top + b.Height);
			location = this.groupBox3.PointToScreen(location);
			ColorPaletteDialog dialog = new ColorPaletteDialog(this, b, location.X, location.Y);
			dialog.Show();
		}

		/// <summary>
		/// Chooses the target by the button's Name string, so these names must match the designer
		/// names.
		/// </summary>
		public void SetColor(Button callingButton, Color c) {
			callingButton.ForeColor = c;
			if (callingButton.Name == "canvasColorButton") {
				this.mainForm.canvasColor = callingButton.ForeColor;
				if (!this.initializing) {
					this.mainForm.CreateCanvas();
				}
			}
			if (callingButton.Name == "defaultTextColorButton") {
				this.mainForm.defaultTextColor = callingButton.ForeColor;
				if (!this.initializing) {
					this.mainForm.CreateCanvas();
				}
			}
			if (callingButton.Name == "messageTextColorButton") {
				try {
					// With no selected message, `SelectedItems[0]` throws and is swallowed, so
					// only the button's colour changes.
					int id = (int)this.messageListView.SelectedItems[0].Tag;
					Message m = Functions.GetMessageFromID(id);
					m.color = Functions.ColorToHex(callingButton.ForeColor);
				} catch {
				}
				if (!this.initializing) {
					this.mainForm.CreateCanvas();
				}
			}
		}

		/// <summary>
		/// Draws a colour swatch with a drop arrow. For a 70x20 button the swatch is (4,4,50,11).
		/// The arrow's three lines narrow from x 61–65 at y 9 down to x 63 at y 10–11. A dark and a
		/// light line at x 58 and 59 run from y 4 to 15 as a separator.
		/// </summary>
		private void colorButton_Paint(object sender, PaintEventArgs e) {
			Button b = (Button)sender;
			Graphics g = e.Graphics;
			Rectangle rect = b.ClientRectangle;
			byte lessPix = 4;
			byte arrowWidth = 15;
			Rectangle colorRect = new Rectangle(rect.Left + lessPix, rect.Top + lessPix, rect.Width - lessPix - arrowWidth - 1, rect.Height - lessPix * 2 - 1);
			SolidBrush brush = new SolidBrush(b.ForeColor);
			g.FillRectangle(brush, colorRect);
			brush.Dispose();
			g.DrawRectangle(Pens.Black, colorRect);
			Point p1 = new Point(rect.Width - 9, rect.Height / 2 - 1);
			Point p2 = new Point(rect.Width - 5, rect.Height / 2 - 1);
			g.DrawLine(Pens.Black, p1, p2);
			p1 = new Point(rect.Width - 8, rect.Height / 2);
			p2 = new Point(rect.Width - 6, rect.Height / 2);
			g.DrawLine(Pens.Black, p1, p2);
			p1 = new Point(rect.Width - 7, rect.Height / 2);
			p2 = new Point(rect.Width - 7, rect.Height / 2 + 1);
			g.DrawLine(Pens.Black, p1, p2);
			p1 = new Point(rect.Width - 12, 4);
			p2 = new Point(rect.Width - 12, rect.Height - 5);
			g.DrawLine(SystemPens.ControlDark, p1, p2);
			p1 = new Point(rect.Width - 11, 4);
			p2 = new Point(rect.Width - 11, rect.Height - 5);
			g.DrawLine(SystemPens.ControlLightLight, p1, p2);
		}

		/// <summary>
		/// The message id stored in `Tag` is what every other handler uses to find the Message
		/// behind an item.
		/// </summary>
		private ListViewItem AddItem(Message m) {
			ListViewItem lvi = new ListViewItem(m.message);
			lvi.Tag = m.id;
			lvi.Checked = m.active;
			return lvi;
		}

		/// <summary>
		/// Rebuilds the list from `mainForm.messages`, skipping null entries, and adds all items in
		/// one AddRange call.
		/// </summary>
		private void UpdateListView() {
			System.Collections.ArrayList lviCollection = new System.Collections.ArrayList();
			this.messageListView.Items.Clear();
			this.Cursor = Cursors.WaitCursor;
			foreach (Message messageObject in this.mainForm.messages) {
				if (messageObject != null) {
					lviCollection.Add(this.AddItem(messageObject));
				}
			}
			if (lviCollection.Count > 0) {
				ListViewItem[] lviArray = new ListViewItem[lviCollection.Count];
				lviCollection.CopyTo(lviArray);
				this.messageListView.Items.AddRange(lviArray);
			}
			this.Cursor = Cursors.Default;
			this.messageListView.Select();
			if (this.messageListView.Items.Count > 0) {
				try {
					// Selecting the first item raises SelectedIndexChanged, which loads that
					// message into the text box and colour button.
					this.messageListView.Items[0].Selected = true;
				} catch {
				}
			}
			if (!this.initializing) {
				this.mainForm.CreateCanvas();
			}
		}

		/// <summary>
		/// Does nothing on cancel or empty text. A new message starts active, in the default text
		/// colour, with the id from `GetNextID`.
		/// </summary>
		private void AddButton_Click(object sender, EventArgs e) {
			AddMessageDialog theDialog = new AddMessageDialog();
			DialogResult dr = theDialog.ShowDialog();
			string message = theDialog.messageTextBox.Text;
			if (dr == DialogResult.OK && message != "") {
				Message msg = new Message();
				msg.active = true;
				msg.color = Functions.ColorToHex(this.mainForm.defaultTextColor);
				msg.message = message;
				msg.id = Functions.GetNextID(this.mainForm.messages);
				this.mainForm.messages.Add(msg);
				this.UpdateListView();
			}
		}

		private void removeButton_Click(object sender, EventArgs e) {
			this.RemoveItem();
		}

		/// <summary>
		/// With nothing selected, `SelectedItems[0]` throws and the whole removal is skipped.
		/// </summary>
		private void RemoveItem() {
			try {
				int id = (int)this.messageListView.SelectedItems[0].Tag;
				Message m = Functions.GetMessageFromID(id);
				this.messageListView.Items.Clear();
				this.mainForm.messages.Remove(m);
				this.UpdateListView();
				// After the last message is gone no item gets selected to reload the text box, so
				// it is cleared here.
				if (this.mainForm.messages.Count == 0) {
					this.messageTextBox.Clear();
				}
			} catch {
			}
		}

		/// <summary>
		/// The speed field is written even during loading; only the ChangeSpeed call waits until
		/// loading ends.
		/// </summary>
		private void speedTrackBar_ValueChanged(object sender, EventArgs e) {
			this.mainForm.speed = this.speedTrackBar.Value;
			if (!this.initializing) {
				this.mainForm.ChangeSpeed();
			}
		}

		private void wheelTrackBar_ValueChanged(object sender, EventArgs e) {
			this.mainForm.wheelSpeed = wheelTrackBar.Value;
			if (!this.initializing) {
				this.mainForm.ChangeSpeed();
			}
		}

		/// <summary>
		/// Converts the percentage to Form.Opacity's 0–1 scale, so 60 becomes 0.6. This applies
		/// even during loading.
		/// </summary>
		private void opacityTrackBar_ValueChanged(object sender, EventArgs e) {
			this.mainForm.opacity = this.opacityTrackBar.Value;
			this.mainForm.Opacity = this.mainForm.opacity / 100F;
		}

		/// <summary>
		/// Shared by both radio buttons and the reverse box. Switching radios raises CheckedChanged
		/// on both, so ChangeDirection runs twice. "Centered" is enabled only for vertical
		/// scrolling, and that runs during loading too.
		/// </summary>
		private void directionChanged(object sender, EventArgs e) {
			this.centeredCheckBox.Enabled = this.verticallyRadioButton.Checked;
			if (this.initializing) {
				return;
			}
			this.mainForm.scrollHorizontally = this.horizontallyRadioButton.Checked;
			this.mainForm.reverse = this.reverseCheckBox.Checked;
			this.mainForm.ChangeDirection();
		}

		private void closeButton_Click(object sender, EventArgs e) {
			this.Close();
		}

		private void messageListView_SelectedIndexChanged(object sender, EventArgs e) {
			// The event also fires when the selection is cleared, and then no item is selected.
			if (this.messageListView.SelectedItems.Count > 0) {
				try {
					int id = (int)this.messageListView.SelectedItems[0].Tag;
					Message m = Functions.GetMessageFromID(id);
					this.messageTextBox.Text = m.message;
					this.messageTextColorButton.ForeColor = Functions.HexToColor(m.color);
				} catch {
				}
			}
		}

		private void messageListView_ItemChecked(object sender, ItemCheckedEventArgs e) {
			try {
				ListViewItem lvi = e.Item;
				int id = (int)lvi.Tag;
				lvi.UseItemStyleForSubItems = true;
				// Unchecked (inactive) messages are shaded AntiqueWhite.
				lvi.BackColor = (lvi.Checked ? Color.White : Color.AntiqueWhite);
				Message m = Functions.GetMessageFromID(id);
				m.active = lvi.Checked;
				if (!this.initializing) {
					this.mainForm.CreateCanvas();
				}
			} catch {
			}
		}

		private void messageTextBox_TextChanged(object sender, EventArgs e) {
			try {
				this.ChangeListItem(this.messageTextBox.Text);
			} catch {
			}
		}

		/// <summary>
		/// Finds the selected item's index among the list's own items by matching its Tag id, then
		/// changes that item's text and the message with that id.
		/// </summary>
		private void ChangeListItem(string str) {
			// If no item's Tag matches, the index stays 0. With nothing selected the first line
			// throws and the edit is skipped.
			int itemIndex = 0;
			try {
				int id = (int)this.messageListView.SelectedItems[0].Tag;
				foreach (ListViewItem lvi in this.messageListView.Items) {
					if ((int)lvi.Tag == id) {
						itemIndex = lvi.Index;
						break;
					}
				}
				ListViewItem item = this.messageListView.Items[itemIndex];
				item.Text = str;
				Message m = Functions.GetMessageFromID(id);
				m.message = str;
				if (!this.initializing) {
					this.mainForm.CreateCanvas();
				}
			} catch {
			}
		}

		private void fontComboBox_SelectedIndexChanged(object sender, EventArgs e) {
			// SetNewFont runs even while loading; only the canvas rebuild is skipped.
			this.mainForm.fontName = this.fontComboBox.SelectedFontFamily.Name;
			this.mainForm.SetNewFont();
			if (!this.initializing) {
				this.mainForm.CreateCanvas();
			}
		}

		/// <summary>
		/// Only starts the timer; the new size is read when the timer ticks.
		/// </summary>
		private void fontSizeUpDown_ValueChanged(object sender, EventArgs e) {
			this.fontSizeChanging = true;
			this.delayTimer.Start();
		}

		private void boldCheckBox_CheckedChanged(object sender, EventArgs e) {
			this.mainForm.boldFont = this.boldCheckBox.Checked;
			this.mainForm.SetNewFont();
			if (!this.initializing) {
				this.mainForm.CreateCanvas();
			}
		}

		private void antiAliasCheckBox_CheckedChanged(object sender, EventArgs e) {
			this.mainForm.antiAlias = this.antiAliasCheckBox.Checked;
			if (!this.initializing) {
				this.mainForm.CreateCanvas();
			}
		}

		private void centeredCheckBox_CheckedChanged(object sender, EventArgs e) {
			this.mainForm.centerText = this.centeredCheckBox.Checked;
			if (!this.initializing) {
				this.mainForm.CreateCanvas();
			}
		}
		
		/// <summary>
		/// Sets every non-null message to the default text colour, then rebuilds the list and
		/// canvas.
		/// </summary>
		private void resetColorsButton_Click(object sender, EventArgs e) {
			foreach (Message msg in this.mainForm.messages) {
				if (msg != null) {
					msg.color = Functions.ColorToHex(this.mainForm.defaultTextColor);
				}
			}
			this.messageTextColorButton.ForeColor = this.mainForm.defaultTextColor;
			this.UpdateListView();
		}

		/// <summary>
		/// Stops itself first, so each Start produces at most one tick.
		/// </summary>
		private void delayTimer_Tick(object sender, EventArgs e) {
			this.delayTimer.Stop();
			if (this.fontSizeChanging) {
				this.fontSizeChanging = false;
				this.mainForm.fontSize = (int)this.fontSizeUpDown.Value;
				this.mainForm.SetNewFont();
				if (!this.initializing) {
					this.mainForm.CreateCanvas();
				}
			}
		}

		/// <summary>
		/// Not guarded by `initializing`, so loading a checked value also calls
		/// `Data.HandleShortcut`.
		/// </summary>
		private void autostartCheckBox_CheckedChanged(object sender, EventArgs e) {
			this.mainForm.autostart = this.autostartCheckBox.Checked;
			Data.HandleShortcut();
		}

		/// <summary>
		/// Shows the Remove menu at the click point, in list view coordinates.
		/// </summary>
		private void messageListView_MouseUp(object sender, MouseEventArgs e) {
			if (e.Button == MouseButtons.Right) {
				try {
					this.contextMenuStrip1.Show((Control)sender, e.X, e.Y);
				} catch {
				}
			}
		}

		private void removeToolStripMenuItem_Click(object sender, EventArgs e) {
			RemoveItem();
		}

		private void borderlessCheckBox_CheckedChanged(object sender, EventArgs e) {
			if (!this.initializing) {
				this.mainForm.BorderlessChanged(borderlessCheckBox.Checked, true);
			}
		}

		private void topmostCheckBox_CheckedChanged(object sender, EventArgs e) {
			if (!this.initializing) {
				this.mainForm.TopmostChanged(topmostCheckBox.Checked, true);
			}
		}

		/// <summary>
		/// Only records the flag; `SettingsDialog_FormClosed` copies the checkbox again and saves
		/// it.
		/// </summary>
		private void autoHideCheckBox_CheckedChanged(object sender, EventArgs e) {
			if (!this.initializing) {
				Data.autoHide = this.autoHideCheckBox.Checked;
			}
		}

		/// <summary>
		/// Cancel leaves the path unchanged. On OK the path is stored and saved with the existing
		/// `Data.readTxt` flag, then the main form tries the file.
		/// </summary>
		private void fileButton_Click(object sender, EventArgs e) {
			DialogResult result = this.openFileDialog.ShowDialog();
			string file = this.openFileDialog.FileName;
			if (result == DialogResult.OK) {
				this.filePathTextBox.Text = file;
				Data.textFilePath = file;
				Data.SaveReadText(Data.readTxt);
				this.mainForm.TryTextFile();
			}
		}

		/// <summary>
		/// Skipped during loading, so restoring the checkbox doesn't save or reread the file.
		/// </summary>
		private void readTxtCheckBox_CheckedChanged(object sender, EventArgs e) {
			if (this.initializing) {
				return;
			}
			Data.SaveReadText(this.readTxtCheckBox.Checked);
			this.mainForm.TryTextFile();
		}

		/// <summary>
		/// The components container holds the delay timer and context menu.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The speed slider runs 10–100, opacity 30–100 and wheel speed 10–60,
		/// each right-to-left; font size starts at 10 with a minimum of 6. The close button is also
		/// the CancelButton, so Escape closes the dialog. Load and FormClosed are wired here.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			this.label2 = new Label();
			this.label1 = new Label();
			this.speedTrackBar = new TrackBar();
			this.groupBox1 = new GroupBox();
			this.verticallyRadioButton = new RadioButton();
			this.horizontallyRadioButton = new RadioButton();
			this.groupBox2 = new GroupBox();
			this.messageListView = new ListView();
			this.columnHeader1 = new ColumnHeader();
			this.messageTextBox = new TextBox();
			this.canvasColorButton = new Button();
			this.groupBox3 = new GroupBox();
			this.resetColorsButton = new Button();
			this.messageTextColorButton = new Button();
			this.defaultTextColorButton = new Button();
			this.label5 = new Label();
			this.label4 = new Label();
			this.label3 = new Label();
			this.fontComboBox = new CG.FontCombo.CGFontCombo();
			this.groupBox4 = new GroupBox();
			this.centeredCheckBox = new CheckBox();
			this.antiAliasCheckBox = new CheckBox();
			this.boldCheckBox = new CheckBox();
			this.fontSizeUpDown = new NumericUpDown();
			this.label6 = new Label();
			this.delayTimer = new Timer(this.components);
			this.autostartCheckBox = new CheckBox();
			this.groupBox5 = new GroupBox();
			this.opacityTrackBar = new TrackBar();
			this.label7 = new Label();
			this.label8 = new Label();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.removeToolStripMenuItem = new ToolStripMenuItem();
			this.groupBox6 = new GroupBox();
			this.wheelTrackBar = new TrackBar();
			this.label9 = new Label();
			this.label10 = new Label();
			this.closeButton = new Button();
			this.addButton = new Button();
			this.removeButton = new Button();
			this.borderlessCheckBox = new CheckBox();
			this.fileButton = new Button();
			this.filePathTextBox = new TextBox();
			this.readTxtCheckBox = new CheckBox();
			this.openFileDialog = new OpenFileDialog();
			this.autoHideCheckBox = new CheckBox();
			this.timeTextBox = new TextBox();
			this.topmostCheckBox = new CheckBox();
			this.reverseCheckBox = new CheckBox();
			this.speedTrackBar.BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.fontSizeUpDown.BeginInit();
			this.groupBox5.SuspendLayout();
			this.opacityTrackBar.BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.wheelTrackBar.BeginInit();
			base.SuspendLayout();
			this.label2.AutoSize = true;
			this.label2.Location = new Point(101, 55);
			this.label2.Name = "label2";
			this.label2.Size = new Size(26, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "max";
			this.label1.AutoSize = true;
			this.label1.Location = new Point(6, 55);
			this.label1.Name = "label1";
			this.label1.Size = new Size(23, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "min";
			this.speedTrackBar.AutoSize = false;
			this.speedTrackBar.Location = new Point(6, 19);
			this.speedTrackBar.Maximum = 100;
			this.speedTrackBar.Minimum = 10;
			this.speedTrackBar.Name = "speedTrackBar";
			this.speedTrackBar.RightToLeft = RightToLeft.Yes;
			this.speedTrackBar.Size = new Size(121, 33);
			this.speedTrackBar.TabIndex = 0;
			this.speedTrackBar.TickFrequency = 10;
			this.speedTrackBar.TickStyle = TickStyle.TopLeft;
			this.speedTrackBar.Value = 10;
			this.speedTrackBar.ValueChanged += new EventHandler(this.speedTrackBar_ValueChanged);
			this.groupBox1.Controls.Add(this.verticallyRadioButton);
			this.groupBox1.Controls.Add(this.horizontallyRadioButton);
			this.groupBox1.Controls.Add(this.reverseCheckBox);
			this.groupBox1.Location = new Point(341, 56);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new Size(137, 107);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Scrolling Direction";
			this.verticallyRadioButton.AutoSize = true;
			this.verticallyRadioButton.Checked = true;
			this.verticallyRadioButton.Location = new Point(18, 28);
			this.verticallyRadioButton.Name = "verticallyRadioButton";
			this.verticallyRadioButton.Size = new Size(67, 17);
			this.verticallyRadioButton.TabIndex = 0;
			this.verticallyRadioButton.TabStop = true;
			this.verticallyRadioButton.Text = "Vertically";
			this.verticallyRadioButton.UseVisualStyleBackColor = true;
			this.verticallyRadioButton.CheckedChanged += new EventHandler(this.directionChanged);
			this.horizontallyRadioButton.AutoSize = true;
			this.horizontallyRadioButton.Location = new Point(18, 51);
			this.horizontallyRadioButton.Name = "horizontallyRadioButton";
			this.horizontallyRadioButton.Size = new Size(79, 17);
			this.horizontallyRadioButton.TabIndex = 1;
			this.horizontallyRadioButton.Text = "Horizontally";
			this.horizontallyRadioButton.UseVisualStyleBackColor = true;
			this.horizontallyRadioButton.CheckedChanged += new EventHandler(this.directionChanged);
			this.groupBox2.Controls.Add(this.speedTrackBar);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new Point(341, 169);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(137, 75);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Scroll Speed";
			this.messageListView.CheckBoxes = true;
			this.messageListView.Columns.AddRange(new ColumnHeader[]{
				this.columnHeader1
			});
			this.messageListView.FullRowSelect = true;
			this.messageListView.GridLines = true;
			this.messageListView.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.messageListView.HideSelection = false;
			this.messageListView.Location = new Point(12, 56);
			this.messageListView.MultiSelect = false;
			this.messageListView.Name = "messageListView";
			this.messageListView.Size = new Size(311, 199);
			this.messageListView.TabIndex = 0;
			this.messageListView.UseCompatibleStateImageBehavior = false;
			this.messageListView.View = View.Details;
			this.messageListView.ItemChecked += new ItemCheckedEventHandler(this.messageListView_ItemChecked);
			this.messageListView.SelectedIndexChanged += new EventHandler(this.messageListView_SelectedIndexChanged);
			this.messageListView.MouseUp += new MouseEventHandler(this.messageListView_MouseUp);
			this.columnHeader1.Text = "Messages";
			this.columnHeader1.Width = 288;
			this.messageTextBox.AcceptsReturn = true;
			this.messageTextBox.Location = new Point(12, 270);
			this.messageTextBox.Multiline = true;
			this.messageTextBox.Name = "messageTextBox";
			this.messageTextBox.ScrollBars = ScrollBars.Vertical;
			this.messageTextBox.Size = new Size(311, 55);
			this.messageTextBox.TabIndex = 1;
			this.messageTextBox.TextChanged += new EventHandler(this.messageTextBox_TextChanged);
			this.canvasColorButton.Location = new Point(12, 21);
			this.canvasColorButton.Name = "canvasColorButton";
			this.canvasColorButton.Size = new Size(70, 20);
			this.canvasColorButton.TabIndex = 0;
			this.canvasColorButton.UseVisualStyleBackColor = true;
			this.canvasColorButton.Click += new EventHandler(this.colorButton_Click);
			this.canvasColorButton.Paint += new PaintEventHandler(this.colorButton_Paint);
			this.groupBox3.Controls.Add(this.resetColorsButton);
			this.groupBox3.Controls.Add(this.messageTextColorButton);
			this.groupBox3.Controls.Add(this.defaultTextColorButton);
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Controls.Add(this.canvasColorButton);
			this.groupBox3.Location = new Point(484, 190);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(189, 135);
			this.groupBox3.TabIndex = 5;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Colours";
			this.resetColorsButton.BackColor = SystemColors.ControlDark;
			this.resetColorsButton.FlatStyle = FlatStyle.Flat;
			this.resetColorsButton.ForeColor = SystemColors.ControlLightLight;
			this.resetColorsButton.Location = new Point(12, 99);
			this.resetColorsButton.Name = "resetColorsButton";
			this.resetColorsButton.Size = new Size(70, 23);
			this.resetColorsButton.TabIndex = 3;
			this.resetColorsButton.Text = "Reset";
			this.resetColorsButton.UseVisualStyleBackColor = false;
			this.resetColorsButton.Click += new EventHandler(this.resetColorsButton_Click);
			this.messageTextColorButton.Location = new Point(12, 73);
			this.messageTextColorButton.Name = "messageTextColorButton";
			this.messageTextColorButton.Size = new Size(70, 20);
			this.messageTextColorButton.TabIndex = 2;
			this.messageTextColorButton.UseVisualStyleBackColor = true;
			this.messageTextColorButton.Click += new EventHandler(this.colorButton_Click);
			this.messageTextColorButton.Paint += new PaintEventHandler(this.colorButton_Paint);
			this.defaultTextColorButton.Location = new Point(12, 47);
			this.defaultTextColorButton.Name = "defaultTextColorButton";
			this.defaultTextColorButton.Size = new Size(70, 20);
			this.defaultTextColorButton.TabIndex = 1;
			this.defaultTextColorButton.UseVisualStyleBackColor = true;
			this.defaultTextColorButton.Click += new EventHandler(this.colorButton_Click);
			this.defaultTextColorButton.Paint += new PaintEventHandler(this.colorButton_Paint);
			this.label5.AutoSize = true;
			this.label5.Location = new Point(88, 77);
			this.label5.Name = "label5";
			this.label5.Size = new Size(50, 13);
			this.label5.TabIndex = 2;
			this.label5.Text = "Message";
			this.label4.AutoSize = true;
			this.label4.Location = new Point(88, 51);
			this.label4.Name = "label4";
			this.label4.Size = new Size(65, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Default Text";
			this.label3.AutoSize = true;
			this.label3.Location = new Point(88, 25);
			this.label3.Name = "label3";
			this.label3.Size = new Size(65, 13);
			this.label3.TabIndex = 2;
			this.label3.Text = "Background";
			this.fontComboBox.BackColor = SystemColors.Window;
			this.fontComboBox.ForeColor = SystemColors.WindowText;
			this.fontComboBox.Location = new Point(17, 19);
			this.fontComboBox.Name = "fontComboBox";
			this.fontComboBox.Size = new Size(149, 21);
			this.fontComboBox.TabIndex = 0;
			this.fontComboBox.Text = "cgFontCombo1";
			this.fontComboBox.SelectedIndexChanged += new EventHandler(this.fontComboBox_SelectedIndexChanged);
			this.groupBox4.Controls.Add(this.centeredCheckBox);
			this.groupBox4.Controls.Add(this.antiAliasCheckBox);
			this.groupBox4.Controls.Add(this.boldCheckBox);
			this.groupBox4.Controls.Add(this.fontSizeUpDown);
			this.groupBox4.Controls.Add(this.fontComboBox);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Location = new Point(484, 56);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new Size(189, 128);
			this.groupBox4.TabIndex = 4;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Font";
			this.centeredCheckBox.AutoSize = true;
			this.centeredCheckBox.Location = new Point(16, 100);
			this.centeredCheckBox.Name = "centeredCheckBox";
			this.centeredCheckBox.Size = new Size(69, 17);
			this.centeredCheckBox.TabIndex = 4;
			this.centeredCheckBox.Text = "Centered";
			this.centeredCheckBox.UseVisualStyleBackColor = true;
			this.centeredCheckBox.CheckedChanged += new EventHandler(this.centeredCheckBox_CheckedChanged);
			this.antiAliasCheckBox.AutoSize = true;
			this.antiAliasCheckBox.Location = new Point(17, 77);
			this.antiAliasCheckBox.Name = "antiAliasCheckBox";
			this.antiAliasCheckBox.Size = new Size(62, 17);
			this.antiAliasCheckBox.TabIndex = 3;
			this.antiAliasCheckBox.Text = "Smooth";
			this.antiAliasCheckBox.UseVisualStyleBackColor = true;
			this.antiAliasCheckBox.CheckedChanged += new EventHandler(this.antiAliasCheckBox_CheckedChanged);
			this.boldCheckBox.AutoSize = true;
			this.boldCheckBox.Location = new Point(17, 54);
			this.boldCheckBox.Name = "boldCheckBox";
			this.boldCheckBox.Size = new Size(47, 17);
			this.boldCheckBox.TabIndex = 2;
			this.boldCheckBox.Text = "Bold";
			this.boldCheckBox.UseVisualStyleBackColor = true;
			this.boldCheckBox.CheckedChanged += new EventHandler(this.boldCheckBox_CheckedChanged);
			this.fontSizeUpDown.Location = new Point(127, 54);
			this.fontSizeUpDown.Minimum = new decimal(new int[]{
				6,
				0,
				0,
				0
			});
			this.fontSizeUpDown.Name = "fontSizeUpDown";
			this.fontSizeUpDown.Size = new Size(39, 20);
			this.fontSizeUpDown.TabIndex = 1;
			this.fontSizeUpDown.Value = new decimal(new int[]{
				10,
				0,
				0,
				0
			});
			this.fontSizeUpDown.ValueChanged += new EventHandler(this.fontSizeUpDown_ValueChanged);
			this.label6.AutoSize = true;
			this.label6.Location = new Point(94, 56);
			this.label6.Name = "label6";
			this.label6.Size = new Size(27, 13);
			this.label6.TabIndex = 2;
			this.label6.Text = "Size";
			this.delayTimer.Interval = 1000;
			this.delayTimer.Tick += new EventHandler(this.delayTimer_Tick);
			this.autostartCheckBox.AutoSize = true;
			this.autostartCheckBox.Location = new Point(12, 376);
			this.autostartCheckBox.Name = "autostartCheckBox";
			this.autostartCheckBox.Size = new Size(68, 17);
			this.autostartCheckBox.TabIndex = 9;
			this.autostartCheckBox.Text = "Autostart";
			this.autostartCheckBox.UseVisualStyleBackColor = true;
			this.autostartCheckBox.CheckedChanged += new EventHandler(this.autostartCheckBox_CheckedChanged);
			this.groupBox5.Controls.Add(this.opacityTrackBar);
			this.groupBox5.Controls.Add(this.label7);
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Location = new Point(341, 331);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new Size(137, 75);
			this.groupBox5.TabIndex = 8;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Transparency";
			this.opacityTrackBar.AutoSize = false;
			this.opacityTrackBar.Location = new Point(6, 19);
			this.opacityTrackBar.Maximum = 100;
			this.opacityTrackBar.Minimum = 30;
			this.opacityTrackBar.Name = "opacityTrackBar";
			this.opacityTrackBar.RightToLeft = RightToLeft.Yes;
			this.opacityTrackBar.Size = new Size(121, 33);
			this.opacityTrackBar.TabIndex = 0;
			this.opacityTrackBar.TickFrequency = 10;
			this.opacityTrackBar.TickStyle = TickStyle.TopLeft;
			this.opacityTrackBar.Value = 30;
			this.opacityTrackBar.ValueChanged += new EventHandler(this.opacityTrackBar_ValueChanged);
			this.label7.AutoSize = true;
			this.label7.Location = new Point(101, 55);
			this.label7.Name = "label7";
			this.label7.Size = new Size(26, 13);
			this.label7.TabIndex = 2;
			this.label7.Text = "max";
			this.label8.AutoSize = true;
			this.label8.Location = new Point(6, 55);
			this.label8.Name = "label8";
			this.label8.Size = new Size(23, 13);
			this.label8.TabIndex = 2;
			this.label8.Text = "min";
			this.contextMenuStrip1.Items.AddRange(new ToolStripItem[]{
				this.removeToolStripMenuItem
			});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new Size(125, 26);
			this.removeToolStripMenuItem.Image = Scroller.Properties.Resources.minus;
			this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
			this.removeToolStripMenuItem.Size = new Size(124, 22);
			this.removeToolStripMenuItem.Text = "Remove";
			this.removeToolStripMenuItem.Click += new EventHandler(this.removeToolStripMenuItem_Click);
			this.groupBox6.Controls.Add(this.wheelTrackBar);
			this.groupBox6.Controls.Add(this.label9);
			this.groupBox6.Controls.Add(this.label10);
			this.groupBox6.Location = new Point(341, 250);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new Size(137, 75);
			this.groupBox6.TabIndex = 7;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Mouse Wheel Speed";
			this.wheelTrackBar.AutoSize = false;
			this.wheelTrackBar.Location = new Point(6, 19);
			this.wheelTrackBar.Maximum = 60;
			this.wheelTrackBar.Minimum = 10;
			this.wheelTrackBar.Name = "wheelTrackBar";
			this.wheelTrackBar.RightToLeft = RightToLeft.Yes;
			this.wheelTrackBar.Size = new Size(121, 33);
			this.wheelTrackBar.TabIndex = 0;
			this.wheelTrackBar.TickFrequency = 10;
			this.wheelTrackBar.TickStyle = TickStyle.TopLeft;
			this.wheelTrackBar.Value = 20;
			this.wheelTrackBar.ValueChanged += new EventHandler(this.wheelTrackBar_ValueChanged);
			this.label9.AutoSize = true;
			this.label9.Location = new Point(101, 55);
			this.label9.Name = "label9";
			this.label9.Size = new Size(26, 13);
			this.label9.TabIndex = 2;
			this.label9.Text = "max";
			this.label10.AutoSize = true;
			this.label10.Location = new Point(6, 55);
			this.label10.Name = "label10";
			this.label10.Size = new Size(23, 13);
			this.label10.TabIndex = 2;
			this.label10.Text = "min";
			this.closeButton.DialogResult = DialogResult.Cancel;
			this.closeButton.Image = Scroller.Properties.Resources.ok;
			this.closeButton.ImageAlign = ContentAlignment.MiddleLeft;
			this.closeButton.Location = new Point(578, 388);
			this.closeButton.Name = "closeButton";
			this.closeButton.Padding = new Padding(10, 0, 0, 0);
			this.closeButton.Size = new Size(95, 28);
			this.closeButton.TabIndex = 10;
			this.closeButton.Text = "    Close";
			this.closeButton.UseVisualStyleBackColor = true;
			this.closeButton.Click += new EventHandler(this.closeButton_Click);
			this.addButton.Image = Scroller.Properties.Resources.plus;
			this.addButton.ImageAlign = ContentAlignment.MiddleLeft;
			this.addButton.Location = new Point(12, 331);
			this.addButton.Name = "addButton";
			this.addButton.Padding = new Padding(10, 0, 0, 0);
			this.addButton.Size = new Size(91, 28);
			this.addButton.TabIndex = 2;
			this.addButton.Text = "        Add";
			this.addButton.TextAlign = ContentAlignment.MiddleLeft;
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new EventHandler(this.AddButton_Click);
			this.removeButton.Image = Scroller.Properties.Resources.minus;
			this.removeButton.ImageAlign = ContentAlignment.MiddleLeft;
			this.removeButton.Location = new Point(109, 331);
			this.removeButton.Name = "removeButton";
			this.removeButton.Padding = new Padding(10, 0, 0, 0);
			this.removeButton.Size = new Size(91, 28);
			this.removeButton.TabIndex = 3;
			this.removeButton.Text = "        Remove";
			this.removeButton.TextAlign = ContentAlignment.MiddleLeft;
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new EventHandler(this.removeButton_Click);
			this.borderlessCheckBox.AutoSize = true;
			this.borderlessCheckBox.Location = new Point(12, 399);
			this.borderlessCheckBox.Name = "borderlessCheckBox";
			this.borderlessCheckBox.Size = new Size(75, 17);
			this.borderlessCheckBox.TabIndex = 9;
			this.borderlessCheckBox.Text = "Borderless";
			this.borderlessCheckBox.UseVisualStyleBackColor = true;
			this.borderlessCheckBox.CheckedChanged += new EventHandler(this.borderlessCheckBox_CheckedChanged);
			this.fileButton.Location = new Point(648, 28);
			this.fileButton.Name = "fileButton";
			this.fileButton.Size = new Size(25, 23);
			this.fileButton.TabIndex = 15;
			this.fileButton.Text = "...";
			this.fileButton.UseVisualStyleBackColor = true;
			this.fileButton.Click += new EventHandler(this.fileButton_Click);
			this.filePathTextBox.BackColor = Color.White;
			this.filePathTextBox.Location = new Point(12, 30);
			this.filePathTextBox.Name = "filePathTextBox";
			this.filePathTextBox.ReadOnly = true;
			this.filePathTextBox.Size = new Size(625, 20);
			this.filePathTextBox.TabIndex = 14;
			this.readTxtCheckBox.AutoSize = true;
			this.readTxtCheckBox.Location = new Point(12, 7);
			this.readTxtCheckBox.Name = "readTxtCheckBox";
			this.readTxtCheckBox.Size = new Size(118, 17);
			this.readTxtCheckBox.TabIndex = 16;
			this.readTxtCheckBox.Text = "Read from Text File";
			this.readTxtCheckBox.UseVisualStyleBackColor = true;
			this.readTxtCheckBox.CheckedChanged += new EventHandler(this.readTxtCheckBox_CheckedChanged);
			this.openFileDialog.FileName = "openFileDialog";
			this.openFileDialog.Filter = "Text Files(*.TXT)|*.TXT|All files (*.*)|*.*";
			this.autoHideCheckBox.AutoSize = true;
			this.autoHideCheckBox.Location = new Point(125, 376);
			this.autoHideCheckBox.Name = "autoHideCheckBox";
			this.autoHideCheckBox.Size = new Size(85, 17);
			this.autoHideCheckBox.TabIndex = 9;
			this.autoHideCheckBox.Text = "Active Time:";
			this.autoHideCheckBox.UseVisualStyleBackColor = true;
			this.autoHideCheckBox.CheckedChanged += new EventHandler(this.autoHideCheckBox_CheckedChanged);
			this.timeTextBox.Location = new Point(216, 374);
			this.timeTextBox.Name = "timeTextBox";
			this.timeTextBox.Size = new Size(77, 20);
			this.timeTextBox.TabIndex = 17;
			this.timeTextBox.Text = "00:00-00:00";
			this.timeTextBox.TextAlign = HorizontalAlignment.Center;
			this.topmostCheckBox.AutoSize = true;
			this.topmostCheckBox.Location = new Point(125, 399);
			this.topmostCheckBox.Name = "topmostCheckBox";
			this.topmostCheckBox.Size = new Size(96, 17);
			this.topmostCheckBox.TabIndex = 9;
			this.topmostCheckBox.Text = "Always on Top";
			this.topmostCheckBox.UseVisualStyleBackColor = true;
			this.topmostCheckBox.CheckedChanged += new EventHandler(this.topmostCheckBox_CheckedChanged);
			this.reverseCheckBox.AutoSize = true;
			this.reverseCheckBox.Location = new Point(19, 77);
			this.reverseCheckBox.Name = "reverseCheckBox";
			this.reverseCheckBox.Size = new Size(66, 17);
			this.reverseCheckBox.TabIndex = 9;
			this.reverseCheckBox.Text = "Reverse";
			this.reverseCheckBox.UseVisualStyleBackColor = true;
			this.reverseCheckBox.CheckedChanged += new EventHandler(this.directionChanged);
			base.AutoScaleDimensions = new SizeF(6F, 13F);
			base.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.closeButton;
			base.ClientSize = new Size(684, 433);
			base.Controls.Add(this.timeTextBox);
			base.Controls.Add(this.readTxtCheckBox);
			base.Controls.Add(this.fileButton);
			base.Controls.Add(this.filePathTextBox);
			base.Controls.Add(this.messageTextBox);
			base.Controls.Add(this.groupBox4);
			base.Controls.Add(this.groupBox3);
			base.Controls.Add(this.messageListView);
			base.Controls.Add(this.addButton);
			base.Controls.Add(this.autostartCheckBox);
			base.Controls.Add(this.borderlessCheckBox);
			base.Controls.Add(this.topmostCheckBox);
			base.Controls.Add(this.groupBox2);
			base.Controls.Add(this.autoHideCheckBox);
			base.Controls.Add(this.removeButton);
			base.Controls.Add(this.closeButton);
			base.Controls.Add(this.groupBox1);
			base.Controls.Add(this.groupBox5);
			base.Controls.Add(this.groupBox6);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			base.Name = "SettingsDialog";
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Settings";
			base.FormClosed += new FormClosedEventHandler(this.SettingsDialog_FormClosed);
			base.Load += new EventHandler(this.SettingsDialog_Load);
			this.speedTrackBar.EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.fontSizeUpDown.EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.opacityTrackBar.EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox6.PerformLayout();
			this.wheelTrackBar.EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
