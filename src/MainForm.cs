/*
 * Draws the active messages into one off-screen bitmap block and scrolls it without end, tiling
 * copies of the block in Paint so the text wraps around. Load passes this form to the Data and
 * Functions helpers, reads the settings, applies the border, topmost and position, builds the
 * font, then draws either the lines of a text file or the stored messages. A timer moves the
 * scroll offset one pixel per tick, a mouse-wheel nudge leaves a momentum that another timer wears
 * off, and a once-a-second timer shows or hides the form inside a daily time window. Settings and
 * key presses change the public fields and then call ChangeSpeed, ChangeDirection or CreateCanvas,
 * which save through Data. SetNewFont must run before CreateCanvas, because drawing measures text
 * with drawFont.
 */
using CG.FontCombo;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Scroller
{
    /// <summary>
    /// Main Form of Dream Scroller
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// Messages drawn when text-file mode is off or no lines were read; CreateCanvas casts
        /// every item to Message in its foreach loops.
        /// </summary>
        public System.Collections.ArrayList messages = new ArrayList();

        /// <summary>
        /// Imported message for dragging the form
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        /// <summary>
        /// Imported hit test value for dragging the form
        /// </summary>
        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// MainForm_MouseDown sends WM_NCLBUTTONDOWN with HT_CAPTION through this, so Windows moves
        /// the form as if its title bar had been pressed.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// Drops the mouse capture the form took on the click, so the move started by SendMessage
        /// can take over the mouse.
        /// </summary>
        [DllImportAttribute("user32.dll")]
        public static extern bool ReleaseCapture();

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its Interval is set from speed by ChangeSpeed, never below 10 ms; each tick moves the
        /// offset by one pixel.
        /// </summary>
        private Timer scrollTimer;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem infoAboutToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripSeparator toolStripMenuItem1;
        private NotifyIcon notifyIcon;
        /// <summary>
        /// Runs every 25 ms only while wheel momentum is left, and stops itself once delta_speed
        /// reaches zero.
        /// </summary>
        private Timer deltaTimer;
        /// <summary>
        /// Starts disabled with the default 100 ms interval; restarting it on every location change
        /// puts off snapping and saving until moving pauses.
        /// </summary>
        private Timer moveTimer;
        private ToolStripMenuItem helpToolStripMenuItem;
        /// <summary>
        /// The rendered block; CreateCanvas replaces it and disposes the old one, and Paint draws
        /// nothing while it is still null.
        /// </summary>
        public Bitmap bitmap;
        /// <summary>
        /// Scroll offset into the block in pixels; the scroll timer keeps it between 0 and
        /// blockWidth, but the wheel and numpad keys can set it anywhere, and Paint tiles to cover
        /// that.
        /// </summary>
        private int xTicker;
        private int yTicker;
        /// <summary>
        /// Height of the block; for horizontal scrolling it equals the client height, for vertical
        /// scrolling it is the summed message heights.
        /// </summary>
        private int blockHeight;
        /// <summary>
        /// Width of the block; for vertical scrolling it equals the client width, for horizontal
        /// scrolling it is the summed message widths plus gaps.
        /// </summary>
        private int blockWidth;

        //setable
        public ArrayList txtMessages = new ArrayList();
        /// <summary>
        /// Font settings read by SetNewFont; fontSize is in points.
        /// </summary>
        public string fontName;
        public bool boldFont;
        public bool antiAlias;
        public int fontSize;
        private Font drawFont;
        private SolidBrush drawBrush;

        public bool scrollHorizontally;
        public bool reverse;
        public bool centerText;
        /// <summary>
        /// Scroll timer interval in milliseconds, so a smaller value scrolls faster; the plus and
        /// minus keys keep it between 10 and 100.
        /// </summary>
        public int speed;
        /// <summary>
        /// Divisor for wheel input, where 10 moves one pixel per wheel unit.
        /// </summary>
        public int wheelSpeed;
        /// <summary>
        /// Opacity in percent, applied as a fraction when the tray icon shows the form again.
        /// </summary>
        public int opacity;
        public Color canvasColor;
        public Color defaultTextColor;
        /// <summary>
        /// Saved position; Load uses it only when both values are zero or more and otherwise
        /// centres the form.
        /// </summary>
        public int formX;
        public int formY;

        public bool autostart;
        private SettingsDialog settingsDialog;
        /// <summary>
        /// Wheel distance after scaling by wheelSpeed, clamped to ±250 before it sets the momentum.
        /// </summary>
        private int delta;
        /// <summary>
        /// Momentum in pixels per deltaTimer tick; its size drops by one each tick until it reaches
        /// zero.
        /// </summary>
        private int delta_speed;

        /// <summary>
        /// Auto-hide window parsed from Data.activeTime by ActivateTimer; while both hours are 0,
        /// ShowHide does nothing.
        /// </summary>
        private int startH;
        private int startM;
        private int endH;
        private int endM;
        private Timer startupTimer;
        private Timer secondTicker;
        private bool hidden = false;
        /// <summary>
        /// c'tor
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // The wheel event is hooked here in code, after the controls exist.
            this.MouseWheel += new MouseEventHandler(MainForm_MouseWheel);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the tray icon and its menu and wires the timers: scrollTimer runs at once at 10
        /// ms, startupTimer fires once after 5 s, secondTicker every second, and deltaTimer and
        /// moveTimer stay off until their handlers start them. MouseHover is wired to the same
        /// handler as MouseEnter, and the form has no control box and no taskbar button, so it is
        /// reached through the tray icon or its own context menu.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.scrollTimer = new Timer(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.settingsToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.helpToolStripMenuItem = new ToolStripMenuItem();
            this.infoAboutToolStripMenuItem = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.exitToolStripMenuItem = new ToolStripMenuItem();
            this.notifyIcon = new NotifyIcon(this.components);
            this.deltaTimer = new Timer(this.components);
            this.moveTimer = new Timer(this.components);
            this.startupTimer = new Timer(this.components);
            this.secondTicker = new Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollTimer
            // 
            this.scrollTimer.Enabled = true;
            this.scrollTimer.Interval = 10;
            this.scrollTimer.Tick += new EventHandler(this.scrollTimer_Tick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.settingsToolStripMenuItem,
                this.toolStripMenuItem2,
                this.helpToolStripMenuItem,
                this.infoAboutToolStripMenuItem,
                this.toolStripMenuItem1,
                this.exitToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(149, 104);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Image = global::Scroller.Properties.Resources.tools;
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Size = new Size(148, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new Size(145, 6);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.Image = global::Scroller.Properties.Resources.help;
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new Size(148, 22);
            this.helpToolStripMenuItem.Text = "Help";
            this.helpToolStripMenuItem.Click += new EventHandler(this.helpToolStripMenuItem_Click);
            // 
            // infoAboutToolStripMenuItem
            // 
            this.infoAboutToolStripMenuItem.Image = global::Scroller.Properties.Resources.info;
            this.infoAboutToolStripMenuItem.Name = "infoAboutToolStripMenuItem";
            this.infoAboutToolStripMenuItem.Size = new Size(148, 22);
            this.infoAboutToolStripMenuItem.Text = "Info about...";
            this.infoAboutToolStripMenuItem.Click += new EventHandler(this.infoAboutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new Size(145, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Image = global::Scroller.Properties.Resources.exit;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new Size(148, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon.Icon = ((Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "Message Scroller";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseClick += new MouseEventHandler(this.notifyIcon_MouseClick);
            // 
            // deltaTimer
            // 
            this.deltaTimer.Interval = 25;
            this.deltaTimer.Tick += new EventHandler(this.deltaTimer_Tick);
            // 
            // moveTimer
            // 
            this.moveTimer.Tick += new EventHandler(this.moveTimer_Tick);
            // 
            // startupTimer
            // 
            this.startupTimer.Enabled = true;
            this.startupTimer.Interval = 5000;
            this.startupTimer.Tick += new EventHandler(this.startupTimer_Tick);
            // 
            // secondTicker
            // 
            this.secondTicker.Enabled = true;
            this.secondTicker.Interval = 1000;
            this.secondTicker.Tick += new EventHandler(this.secondTicker_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 92);
            this.ControlBox = false;
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximumSize = new Size(1000, 500);
            this.MinimumSize = new Size(100, 20);
            this.Name = "MainForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.MainForm_Load);
            this.ResizeEnd += new EventHandler(this.MainForm_ResizeEnd);
            this.LocationChanged += new EventHandler(this.MainForm_LocationChanged);
            this.HelpRequested += new HelpEventHandler(this.MainForm_HelpRequested);
            this.Paint += new PaintEventHandler(this.MainForm_Paint);
            this.KeyDown += new KeyEventHandler(this.MainForm_KeyDown);
            this.MouseDown += new MouseEventHandler(this.MainForm_MouseDown);
            this.MouseEnter += new EventHandler(this.MainForm_MouseEnter);
            this.MouseLeave += new EventHandler(this.MainForm_MouseLeave);
            this.MouseHover += new EventHandler(this.MainForm_MouseEnter);
            this.MouseUp += new MouseEventHandler(this.MainForm_MouseUp);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void MainForm_MouseWheel(object sender, MouseEventArgs e)
        {
            // Negated so turning the wheel down, which gives a negative Delta, moves the text
            // forward.
            delta = -e.Delta;

            // wheelSpeed 10 => 1:1
            float conv = wheelSpeed / 10f;
            // Example: Delta -120 gives delta 120; with wheelSpeed 20, conv is 2 and delta becomes
            // 60, which moves xTicker by 60 or yTicker by 6.
            delta = (int)(delta / conv);

            if (scrollHorizontally)
                xTicker += delta;
            else
                yTicker += (int)(delta / 10f);

            // The clamp applies only to the momentum, not to the jump already made above; delta 60
            // gives delta_speed 17.
            if (delta > 250) delta = 250;
            if (delta < -250) delta = -250;
            delta_speed = (int)(delta / 3.5f);
            // Stop then Start restarts the timer, so momentum from a new wheel turn replaces any
            // left from the last.
            deltaTimer.Stop();
            deltaTimer.Start();
            Invalidate();
        }

        private void deltaTimer_Tick(object sender, EventArgs e)
        {
            // The size falls before it is added, so a delta_speed of 17 moves 16+15+…+1 = 136
            // pixels in total; the tick that finds zero stops the timer and adds nothing.
            if (delta_speed > 0) delta_speed--;
            else if (delta_speed < 0) delta_speed++;
            else deltaTimer.Stop();
            if (scrollHorizontally)
                xTicker += delta_speed;
            else
                yTicker += delta_speed;
            Invalidate();
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Both helpers get this form before Data.Read runs; the steps below use the values
            // held in Data after the read.
            Functions.SetMainform(this);

            Data.SetMainform(this);
            Data.Read();

            // save is false, so applying the stored states does not write them back again.
            this.BorderlessChanged(Data.borderless, false);
            this.TopmostChanged(Data.topmost, false);

            // Mono centres a CenterScreen form again after Load, which would undo the saved place.
            StartPosition = FormStartPosition.Manual;
            // Only a place with both coordinates zero or more is restored; -1 in either one
            // centres the form.
            if ((formX > -1) && (formY > -1))
                Location = new Point(formX, formY);
            else
                CenterToScreen();

            // The font must exist before any drawing, since CreateCanvas measures every message
            // with drawFont.
            SetNewFont();
            bool loaded = false;
            // TryTextFile already calls CreateCanvas, so loaded is set to keep the stored messages
            // from being drawn a second time.
            if (Data.readTxt && (!string.IsNullOrEmpty(Data.textFilePath)))
            {
                FileInfo file = new FileInfo(Data.textFilePath);
                if (file.Exists)
                {
                    TryTextFile();
                    loaded = true;
                }
            }

            // Used when text-file mode is off, the path is empty or the file does not exist.
            if (!loaded) CreateCanvas();

            notifyIcon.Text = "Dream Scroller" + Environment.NewLine + "Left-click icon to show / hide...";
        }

        /// <summary>
        /// Set and Create 
        /// </summary>
        public void SetNewFont()
        {
            // Tries the requested style first, then the opposite style, because the Font
            // constructor throws for a style a font family lacks; if both fail it falls back to
            // Arial 12.
            bool error = false;
            try
            {
                drawFont = new Font(fontName, fontSize, boldFont ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Point);
            }
            catch
            {
                error = true;
            }
            if (error)
            {
                try
                {
                    drawFont = new Font(fontName, fontSize, boldFont ? FontStyle.Regular : FontStyle.Bold, GraphicsUnit.Point);
                    error = false;
                }
                catch
                {
                    error = true;
                }
            }
            if (error)
            {
                drawFont = new Font("Arial", 12);
            }
        }

        /// <summary>
        /// Adjust Timer speed, if neccessary
        /// </summary>
        public void ChangeSpeed()
        {
            // Clamps the interval to 10 ms or more.
            if (speed <= 10) speed = 10;
            this.scrollTimer.Interval = speed;
            // CreateCanvas calls this method, so every redraw also saves the settings.
            Data.Save();
        }
        /// <summary>
        /// Create Image
        /// </summary>
        public void CreateCanvas()
        {
            this.BackColor = canvasColor;
            ChangeSpeed();
            // File lines are used only in text-file mode and only if at least one line was read;
            // an empty file falls back to the stored messages.
            bool txt = (txtMessages.Count > 0) && Data.readTxt;
            Graphics tempGraphics = null;
            Rectangle brushRect;
            SizeF length;
            StringFormat format = new StringFormat();
            // The previous block is kept until the end and disposed only if a new one replaced it.
            Bitmap oldBitmap = bitmap;
            try
            {
                if (scrollHorizontally)
                {
                    // This 1000-pixel bitmap only gives a Graphics to measure with; the real block
                    // is created once its width is known.
                    bitmap = new Bitmap(1000, this.ClientSize.Height);
                    tempGraphics = Graphics.FromImage(bitmap);
                    // get Font-Width
                    length = tempGraphics.MeasureString("X", drawFont);

                    // The width of "X" is used as the gap after each message; with "X" at 12 px
                    // and messages of 200 and 150 px, blockWidth is 212 + 162 = 374.
                    int BUFFER = (int)length.Width;
                    // Buffer == space between texts and buffer at Block Start                       

                    format.Alignment = StringAlignment.Near;
                    format.LineAlignment = StringAlignment.Center;
                    format.FormatFlags = StringFormatFlags.NoWrap;

                    // Get Length of whole block
                    blockWidth = 0;
                    blockHeight = ClientSize.Height;
                    foreach (Message mess in (txt) ? txtMessages : messages)
                    {
                        if (!mess.active) continue;
                        string m = mess.message;
                        // Line breaks become two spaces so each message stays on one line; the
                        // drawing loop does the same replacement, so drawn widths match the
                        // measured ones.
                        m = m.Replace("\r\n", "  ").Replace("\n", "  ");

                        length = tempGraphics.MeasureString(m, drawFont);
                        blockWidth += ((int)length.Width) + BUFFER;
                    }
                    // A block of width 0 can't be created as a Bitmap, and the Paint loops, which
                    // step by blockWidth, would never end.
                    if (blockWidth == 0) blockWidth = 100;

                    // Create Block                                      
                    tempGraphics.Dispose();
                    // The measuring bitmap is disposed only after the new block has been allocated
                    // in its place.
                    Bitmap measuringBitmap = bitmap;
                    bitmap = new Bitmap(blockWidth, blockHeight);
                    measuringBitmap.Dispose();
                    tempGraphics = Graphics.FromImage(bitmap);
                    tempGraphics.Clear(canvasColor);

                    int length_tmp = 0;
                    foreach (Message mess in (txt) ? txtMessages : messages)
                    {
                        if (!mess.active) continue;

                        string message = mess.message;

                        message = message.Replace("\r\n", "  ").Replace("\n", "  ");

                        // Create drawing rectangle                        
                        length = tempGraphics.MeasureString(message, drawFont);
                        brushRect = new Rectangle(length_tmp, 0, (int)length.Width + BUFFER, ClientSize.Height);

                        //Set color
                        drawBrush = new SolidBrush(Functions.HexToColor(mess.color));

                        if (antiAlias)
                            tempGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        else
                            tempGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

                        // Draw string to screen.
                        tempGraphics.DrawString(message, drawFont, drawBrush, brushRect, format);
                        drawBrush.Dispose();

                        // Advances by the same amount the measuring loop added, so the last
                        // message ends exactly at blockWidth.
                        length_tmp += (int)length.Width + BUFFER;
                    }
                }
                else
                {
                    bitmap = new Bitmap(ClientSize.Width, 500);
                    tempGraphics = Graphics.FromImage(bitmap);

                    // Vertical mode puts no gap between messages; each one is as tall as its
                    // wrapped text.
                    int BUFFER = 0;
                    // Buffer == space between paragraphs

                    format.Alignment = (centerText) ? StringAlignment.Center : StringAlignment.Near;
                    blockWidth = ClientSize.Width;

                    // Get Length of whole block
                    blockHeight = 0;
                    foreach (Message mess in (txt) ? txtMessages : messages)
                    {
                        if (!mess.active) continue;

                        // Create drawing rectangle                
                        string m = mess.message;
                        // Measuring against the client width gives the height of the text once
                        // wrapped, which the drawing rectangle then uses.
                        length = tempGraphics.MeasureString(m, drawFont, ClientSize.Width, format);
                        blockHeight += (int)length.Height + BUFFER;
                    }
                    // Keeps the block at least 50 pixels high when no message is active, for the
                    // same reasons as the horizontal fallback.
                    if (blockHeight == 0) blockHeight = 50;

                    // Create Block                    
                    tempGraphics.Dispose();
                    Bitmap measuringBitmap = bitmap;
                    bitmap = new Bitmap(ClientSize.Width, blockHeight);
                    measuringBitmap.Dispose();
                    tempGraphics = Graphics.FromImage(bitmap);
                    tempGraphics.Clear(canvasColor);

                    int length_tmp = 0;
                    foreach (Message mess in (txt) ? txtMessages : messages)
                    {
                        if (!mess.active) continue;

                        // Create drawing rectangle   
                        string m = mess.message;
                        length = tempGraphics.MeasureString(m, drawFont, ClientSize.Width, format);
                        brushRect = new Rectangle(0, length_tmp, ClientSize.Width, (int)length.Height);

                        //Set color
                        drawBrush = new SolidBrush(Functions.HexToColor(mess.color));

                        if (antiAlias)
                            tempGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                        else
                            tempGraphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SystemDefault;

                        // Draw string to screen.                                                    
                        tempGraphics.DrawString(m, drawFont, drawBrush, brushRect, format);
                        drawBrush.Dispose();

                        length_tmp += (int)length.Height + BUFFER;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure shows a message box; the Graphics, the old bitmap and the format are
                // still released below.
                MessageBox.Show("The messages could not be drawn: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            if (tempGraphics != null) tempGraphics.Dispose();
            if (oldBitmap != null && oldBitmap != bitmap) oldBitmap.Dispose();
            format.Dispose();
            if (settingsDialog != null)
                settingsDialog.Focus();
        }

        private void MainForm_Paint(object sender, PaintEventArgs e)
        {
            // Paint can run before the first CreateCanvas has built a block.
            if (bitmap == null)
                return;
            if (this.Opacity > 0)
            {
                // Covers the client area plus one block on every side; tile rectangles outside it
                // are skipped.
                Rectangle mainRectangle = new Rectangle(-blockWidth, -blockHeight, ClientSize.Width + blockWidth * 2, ClientSize.Height + blockHeight * 2);
                if (scrollHorizontally)
                {
                    // A source rectangle inside the block starting at the offset; DrawImage copies
                    // that part to the form's top-left corner, and the part past the block's edge
                    // stays empty for the next tiles.
                    Rectangle textRectangle = new Rectangle(xTicker, 0, ClientSize.Width, ClientSize.Height);

                    // Draw for x=0.
                    e.Graphics.DrawImage(bitmap, 0, 0, textRectangle, GraphicsUnit.Pixel);

                    // Draw forwards.
                    int right = ClientSize.Width - blockWidth + xTicker;                    
                    // Shifting the source left by one block draws the next copy further right.
                    // Example: block 374, client 292, xTicker 300: the first copy fills screen x
                    // 0–73, right is 218, and the copy from source -74 fills x 74–291; right
                    // becomes -156 and the loop ends.
                    while (right > 0)
                    {
                        textRectangle.Offset(-blockWidth, 0);
                        if (mainRectangle.IntersectsWith(textRectangle))
                        {
                            e.Graphics.DrawImage(bitmap, 0, 0, textRectangle, GraphicsUnit.Pixel);
                        }
                        right -= blockWidth;
                    }

                    // Draw more backwards.
                    int left = -xTicker + blockWidth;
                    // Moves the source right by whole blocks to cover negative offsets from the
                    // wheel or reverse scrolling; with xTicker 0 it runs 11 times.
                    for (; left > -blockWidth * 10; left -= blockWidth)
                    {
                        textRectangle.Offset(blockWidth, 0);
                        if (mainRectangle.IntersectsWith(textRectangle))
                        {
                            e.Graphics.DrawImage(bitmap, 0, 0, textRectangle, GraphicsUnit.Pixel);
                        }
                    }
                }
                else
                {
                    Rectangle textRectangle = new Rectangle(0, yTicker, ClientSize.Width, ClientSize.Height);

                    // Draw for y=0.
                    e.Graphics.DrawImage(bitmap, 0, 0, textRectangle, GraphicsUnit.Pixel);

                    // Draw forwards.
                    int bottom = ClientSize.Height - blockHeight + yTicker;
                    // Same tiling as the horizontal case, going down by whole blocks until the
                    // client area is filled.
                    while (bottom > 0)
                    {
                        textRectangle.Offset(0, -blockHeight);
                        if (mainRectangle.IntersectsWith(textRectangle))
                        {
                            e.Graphics.DrawImage(bitmap, 0, 0, textRectangle, GraphicsUnit.Pixel);
                        }
                        bottom -= blockHeight;
                    }

                    // Draw more backwards.
                    int top = -yTicker + blockHeight;
                    // Backward tiling for negative vertical offsets; the bound of 30 blocks allows
                    // for wheel nudges that push yTicker far below zero.
                    for (; top > -blockHeight * 30; top -= blockHeight)
                    {
                        textRectangle.Offset(0, blockHeight);
                        if (mainRectangle.IntersectsWith(textRectangle))
                        {
                            e.Graphics.DrawImage(bitmap, 0, 0, textRectangle, GraphicsUnit.Pixel);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Scroll text
        /// </summary>
        private void scrollTimer_Tick(object sender, EventArgs e)
        {
            // Both offsets move on each tick, but Paint uses only the one for the current
            // direction. Forward counting wraps from blockWidth to 0, reverse wraps from 0 to
            // blockWidth, and both values show the same picture because Paint tiles the block.
            int step = 1;

            if (reverse)
            {
                if (yTicker > 0)
                    yTicker -= step;
                else
                    yTicker = blockHeight;
                if (xTicker > 0)
                    xTicker -= step;
                else
                    xTicker = blockWidth;
            }
            else
            {
                if (yTicker < blockHeight)
                    yTicker += step;
                else
                    yTicker = 0;
                if (xTicker < blockWidth)
                    xTicker += step;
                else
                    xTicker = 0;
            }
            //invalidate does the same, but without invalidating controls over... so lets refresh the mainform...
            Refresh();
        }



        private void secondTicker_Tick(object sender, EventArgs e)
        {
            ShowHide();
        }

        private void ShowHide()
        {
            // Runs once a second; nothing happens while auto-hide is off or both window hours are
            // 0.
            if (!Data.autoHide || (startH == 0 && endH == 0)) return;
            DateTime t = DateTime.Now;
            // Times are counted in minutes since midnight: a window of 08:30-17:00 gives start 510
            // and end 1020, so at 12:00 (720) the form gets full opacity 1, not the opacity
            // setting.
            int now = t.Hour * 60 + t.Minute;
            int start = startH * 60 + startM;
            int end = endH * 60 + endM;
            if (now >= start && now < end)
            {
                Opacity = 1;
            }
            // At exactly the end minute neither test matches and the opacity stays as it is; one
            // minute later it becomes 0.
            if (now < start || now > end)
            {
                Opacity = 0d;
            }
        }

        private void MainForm_ResizeEnd(object sender, EventArgs e)
        {
            try
            {
                // The block depends on the client size, so it is redrawn after each resize; any
                // exception here is swallowed.
                CreateCanvas();
                Data.SaveFormSize(); //Size setzen
            }
            catch { }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void MainForm_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing any mouse button over the form opens the same menu the tray icon uses, at
            // the pointer.
            contextMenuStrip1.Show(sender as Control, e.X, e.Y);
        }

        private void MainForm_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Cursor = Cursors.SizeAll;
                // The drag runs inside SendMessage, which returns when the button is released, so
                // the cursor is set back only after the move.
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                this.Cursor = Cursors.Default;
            }
        }

        private void settingsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.TopMost = false; // else the settings can't be seen or accessed...
            // Any open dialog is closed first, so only one settings dialog is ever linked to this
            // form.
            if (settingsDialog != null)
                settingsDialog.Close();

            settingsDialog = new SettingsDialog(this);
            settingsDialog.Show();
        }


        public void ChangeDirection()
        {
            // Size limits come first, because changing them can resize the form, and the new block
            // must match the final client size.
            SetMinMaxSize();
            CreateCanvas();
            Data.Save();
        }

        public void SetMinMaxSize()
        {
            if (scrollHorizontally)
            {
                this.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, 100);
                this.MinimumSize = new Size(100, 20);
            }
            else
            {
                this.MaximumSize = new Size(500, 700);
                this.MinimumSize = new Size(100, 20);
            }
        }

        /// <summary>
        /// Each move restarts the timer, so snapping and saving run once after the form comes to
        /// rest.
        /// </summary>
        private void MainForm_LocationChanged(object sender, EventArgs e)
        {
            moveTimer.Stop();
            moveTimer.Start();
        }

        private void moveTimer_Tick(object sender, EventArgs e)
        {
            Rectangle desktop = Screen.GetWorkingArea(this);
            // Each edge within 10 px of the working area snaps to it; for example a top at
            // desktop.Top + 6 is moved to desktop.Top.
            if (this.Top < desktop.Top + 10)
                this.Top = desktop.Top;
            if (this.Left + this.Width > desktop.Right - 10)
                this.Left = desktop.Right - this.Width;
            if (this.Left < desktop.Left + 10)
                this.Left = desktop.Left;
            if (this.Top + this.Height > desktop.Bottom - 10)
                this.Top = desktop.Bottom - this.Height;
            Data.SaveLocation();
            // Snapping raises LocationChanged, which restarts this timer; stopping it last cancels
            // that restart so the tick does not repeat.
            moveTimer.Stop();
        }

        private void notifyIcon_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click toggles between hidden and the set opacity, e.g. 80 gives 0.8; while
            // auto-hide is active, ShowHide can change this again within a second.
            if (e.Button == MouseButtons.Left)
                if (this.Opacity == 0)
                    Opacity = opacity / 100f;
                else
                    Opacity = 0f;
        }

        private void infoAboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox abo = new AboutBox();
            // Topmost is turned off while the modal box is open so it isn't hidden behind the
            // form, then restored from Data.topmost.
            TopMost = false;
            abo.Opacity = 1d;
            abo.ShowDialog();
            TopMost = Data.topmost;

        }
        //Pause Text On MouseOver
        private void MainForm_MouseEnter(object sender, EventArgs e)
        {
            // Also wired to MouseHover, so hovering after the pointer has entered keeps the text
            // still.
            scrollTimer.Stop();

        }
        //And release scrolling on mouseout
        private void MainForm_MouseLeave(object sender, EventArgs e)
        {
            scrollTimer.Start();
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so a key pressed with Shift or Ctrl produces a different
            // string and matches no case.
            string key = e.KeyData.ToString().ToLower();
            switch (key)
            {
                // Plus lowers the interval, which speeds up scrolling: by 5 from 15 and up, by 1
                // below 15, e.g. 20 to 15 and 12 to 11.
                case "add":
                    if (speed > 10)
                    {
                        if (speed < 15)
                            speed--;
                        else
                            speed -= 5;
                        ChangeSpeed();
                    }
                    return;
                // Minus raises the interval by 5 up to 95 and by 1 above it, e.g. 95 to 100 and 96
                // to 97.
                case "subtract":
                    if (speed < 100)
                    {
                        if (speed > 95)
                            speed++;
                        else
                            speed += 5;
                        ChangeSpeed();
                    }
                    return;
                case "h":
                    if (!scrollHorizontally)
                    {
                        scrollHorizontally = true;
                        ChangeDirection();
                    }
                    return;
                case "v":
                    if (scrollHorizontally)
                    {
                        scrollHorizontally = false;
                        ChangeDirection();
                    }
                    return;
                case "s":
                    this.TopMost = false;
                    if (settingsDialog != null)
                        settingsDialog.Close();
                    settingsDialog = new SettingsDialog(this);
                    settingsDialog.Show();
                    return;
                // Both offsets go back to the start of the block; the next scroll tick repaints.
                case "numpad0":
					xTicker = yTicker = 0;
					return;
                case "numpad1":
                    JumpTo(1);
                    return;
                case "numpad2":
                    JumpTo(2);
                    return;
                case "numpad3":
                    JumpTo(3);
                    return;
                case "numpad4":
                    JumpTo(4);
                    return;
                case "numpad5":
                    JumpTo(5);
                    return;
                case "numpad6":
                    JumpTo(6);
                    return;
                case "numpad7":
                    JumpTo(7);
                    return;
                case "numpad8":
                    JumpTo(8);
                    return;
                case "numpad9":
                    JumpTo(9);
                    return;
            }
        }

        private void JumpTo(int percentage)
        {
            // Jumps to tenths of the block: with blockWidth 374 and key 3, xTicker becomes 112.
            // Only the offset for the current direction changes.
            if (scrollHorizontally)
                xTicker = (int)(blockWidth / 10f * percentage);
            else
                yTicker = (int)(blockHeight / 10f * percentage);
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TopMost = false;
            HelpForm help = new HelpForm();
            help.ShowDialog();
            TopMost = Data.topmost;
        }

        private void MainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            // F1 opens the same help as the menu item, with the same topmost handling.
            TopMost = false;
            HelpForm help = new HelpForm();
            help.ShowDialog();
            TopMost = Data.topmost;
        }
        internal void BorderlessChanged(bool borderless, bool save)
        {
            // Writes the state into Data before applying it, so Data matches what is on screen
            // even when save is false.
            Data.borderless = borderless;
            if (Data.borderless)
                this.FormBorderStyle = FormBorderStyle.None;
            else
                this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            if (save) Data.SaveBorderlessState();
        }
        internal void TopmostChanged(bool topmost, bool save)
        {
            Data.topmost = topmost;
            TopMost = Data.topmost;
            if (save) Data.SaveTopmostState();
        }
        internal void TryTextFile()
        {
            if (string.IsNullOrEmpty(Data.textFilePath)) return;

            FileInfo file = new FileInfo(Data.textFilePath);
            if (file.Exists)
            {
                txtMessages.Clear();
                using (StreamReader sr = new StreamReader(Data.textFilePath))
                {
                    // Each line becomes one active message in the default text colour. The list is
                    // emptied first, so reading the file again does not repeat its lines.
                    while (sr.Peek() >=0)
                    {
                        Message mess = new Message();
                        mess.active = true;
                        mess.color = Functions.ColorToHex(defaultTextColor);
                        mess.message = sr.ReadLine();
                        mess.id = Functions.GetNextID(txtMessages);
                        txtMessages.Add(mess);
                    }
                }
                
                // Redraws so the new lines show; CreateCanvas uses them only while Data.readTxt is
                // set.
                CreateCanvas();
            }
        }

        private void startupTimer_Tick(object sender, EventArgs e)
        {
            // Fires once, 5 s after start; the timer is stopped and its reference dropped so it
            // can't fire again.
            startupTimer.Stop();
            startupTimer = null;
            // If the settings dialog is open, the window is not activated here.
            if (!Data.settingsOpen)
                ActivateTimer();
        }
        public void ActivateTimer()
        {
            if (Data.autoHide)
            {
                try
                {
                    // activeTime is read at fixed places as "HH:MM-HH:MM": "08:30-17:00" gives 8,
                    // 30, 17 and 0. The separator characters are not checked.
                    startH = int.Parse(Data.activeTime.Substring(0, 2));
                    startM = int.Parse(Data.activeTime.Substring(3, 2));
                    endH = int.Parse(Data.activeTime.Substring(6, 2));
                    endM = int.Parse(Data.activeTime.Substring(9, 2));

                    MessageBox.Show("Program will be active " + startH.ToString("00") + ":" + startM.ToString("00") + "-" + endH.ToString("00") + ":" + endM.ToString("00"), "Timer activated", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    // A short string or a non-number lands here; the fields parsed before the
                    // failure keep their new values.
                    MessageBox.Show(ex + " Check the Start- and End-Time for the correct format: " + Data.activeTime, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

    }
}
