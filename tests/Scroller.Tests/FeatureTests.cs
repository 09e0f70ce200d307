/*
 * Drives the ticker end to end through its real forms. Each test starts a MainForm with the
 * statically imported Ticker helpers and acts on it by setting fields, raising its protected event
 * methods and clicking buttons or menu items. It then checks fields, timers, the drawn bitmap, the
 * registry, or what a second start reads back. Private members and controls are named by strings,
 * so renaming one in the forms breaks these tests at run time, not at compile time. A second
 * form's assertions check values that only the first form set, so they pass only through what that
 * first form saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static Scroller.Tests.Ticker;

namespace Scroller.Tests
{
    /// <summary>
    /// One test a feature, through the program's own forms
    /// </summary>
    public class FeatureTests : TickerTest
    {
        [Fact]
        public void Start_PlacesTheWindowAppliesTheSettingsAndScrolls()
        {
            string file = TextFile("first line", "second line");
            using (MainForm first = StartFresh())
            {
                Rectangle area = Screen.GetWorkingArea(first);
                // The fresh window's centre must lie within a pixel of the working area's centre,
                // which allows for rounding in the integer halves.
                Assert.InRange(first.Left + first.Width / 2 - (area.Left + area.Width / 2), -1, 1);
                // These values are set only on the first form. SaveFormSize writes them all,
                // together with the new 400-wide size, because Save writes every field.
                first.formX = 40;
                first.formY = 30;
                first.canvasColor = Color.Navy;
                first.opacity = 50;
                Data.topmost = true;
                Data.readTxt = true;
                Data.textFilePath = file;
                first.ClientSize = new Size(400, 60);
                Data.SaveFormSize();
            }
            using (MainForm form = Start())
            {
                // The second form is placed, coloured, made topmost and faded from the file alone:
                // opacity 50 reads back as 0.5, and the saved readTxt flag fills txtMessages with
                // the file's two lines.
                Assert.Equal(new Point(40, 30), form.Location);
                Assert.Equal(400, form.ClientSize.Width);
                Assert.Equal(Color.Navy.ToArgb(), form.BackColor.ToArgb());
                Assert.True(form.TopMost);
                Assert.Equal(0.5, form.Opacity, 2);
                Assert.Equal(2, form.txtMessages.Count);
                // Resetting yTicker and waiting for it to grow shows that the scroll timer is
                // running.
                Set(form, "yTicker", 0);
                Assert.True(PumpUntil(() => Get<int>(form, "yTicker") > 0, 1000));
            }
        }

        [Fact]
        public void Scrolling_DrawsTheActiveMessagesInTheirColoursInBothDirections()
        {
            using (MainForm form = StartFresh())
            {
                form.messages.Add(Message(1, true, "FF0000", "red news"));
                form.messages.Add(Message(2, false, "0000FF", "blue, inactive"));
                // Only active messages are drawn on the strip, so the red text appears and the
                // blue text does not.
                form.CreateCanvas();
                Assert.True(HasColour(form.bitmap, Color.Red));
                Assert.False(HasColour(form.bitmap, Color.Blue));
                // A vertical strip spans the window's width.
                Assert.Equal(form.ClientSize.Width, form.bitmap.Width);

                Bitmap vertical = form.bitmap;
                form.scrollHorizontally = true;
                form.ChangeDirection();
                // A rebuild releases the block it replaces.
                Assert.Throws<ArgumentException>(() => vertical.Width);
                // A horizontal strip is as high as the window and, for this short text, narrower
                // than it.
                Assert.Equal(form.ClientSize.Height, form.bitmap.Height);
                Assert.True(form.bitmap.Width < form.ClientSize.Width);
                Bitmap shown = new Bitmap(form.ClientSize.Width, form.ClientSize.Height);
                form.DrawToBitmap(shown, new Rectangle(Point.Empty, shown.Size));
                // The block is narrower than the window, so it is tiled up to its right edge.
                Assert.True(HasColour(shown.Clone(new Rectangle(form.bitmap.Width + 10, 0, shown.Width - form.bitmap.Width - 10, shown.Height), shown.PixelFormat), Color.Red));
                // A line break typed in a text box is drawn on the strip as two spaces.
                Message red = (Message)form.messages[0];
                red.message = "red  news";
                form.CreateCanvas();
                // The width drawn with two spaces is the reference; the "\n" version must come out
                // exactly as wide.
                int joined = form.bitmap.Width;
                red.message = "red\nnews";
                form.CreateCanvas();
                Assert.Equal(joined, form.bitmap.Width);

                // The pointer of a fresh display rests where the window is centred.
                Raise(form, "OnMouseLeave", EventArgs.Empty);
                // Starting each check from a fixed offset makes the direction visible whatever
                // position the ticker had reached: forward raises xTicker and reverse lowers it.
                Set(form, "xTicker", 0);
                Assert.True(PumpUntil(() => Get<int>(form, "xTicker") > 2, 1000));
                form.reverse = true;
                Set(form, "xTicker", 20);
                Assert.True(PumpUntil(() => Get<int>(form, "xTicker") < 18, 1000));
            }
        }

        [Fact]
        public void Mouse_HoverPausesWheelGlidesAndClickOpensTheMenu()
        {
            using (MainForm form = StartFresh())
            {
                Raise(form, "OnMouseEnter", EventArgs.Empty);
                // Hovering pauses the scroll by disabling scrollTimer.
                Assert.False(Get<Timer>(form, "scrollTimer").Enabled);

                Set(form, "yTicker", 0);
                Raise(form, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
                // 120 / (wheelSpeed 20 / 10) = 60, a tenth of it at once, then a glide from 60 / 3.5 = 17 down to 0.
                Assert.Equal(6, Get<int>(form, "yTicker"));
                Assert.True(PumpUntil(() => !Get<Timer>(form, "deltaTimer").Enabled, 2000));
                // The asserted glide adds 1 + 2 + ... + 16 = 136 to the first jump of 6, so
                // yTicker ends at 142 once deltaTimer stops.
                Assert.Equal(6 + 16 * 17 / 2, Get<int>(form, "yTicker"));

                Raise(form, "OnMouseLeave", EventArgs.Empty);
                Assert.True(Get<Timer>(form, "scrollTimer").Enabled);

                // Pressing without moving leaves the cursor as it was, and the release then opens
                // the context menu.
                Raise(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.Equal(Cursors.Default, form.Cursor);
                Raise(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                Assert.True(Get<ContextMenuStrip>(form, "contextMenuStrip1").Visible);
            }
        }

        [Fact]
        public void MoveAndResize_SnapToTheEdgeAndAreKept()
        {
            using (MainForm form = StartFresh())
            {
                Rectangle area = Screen.GetWorkingArea(form);
                // 7 pixels is within the 10-pixel snap distance, so the stored formX must become
                // the edge while the top stays where it was.
                form.Location = new Point(area.Left + 7, area.Top + 200);
                Assert.True(PumpUntil(() => form.formX == area.Left, 1000));
                Assert.Equal(area.Top + 200, form.Top);

                // OnResizeEnd rebuilds the strip at the new width and keeps the size for the next
                // start.
                form.ClientSize = new Size(310, 70);
                Raise(form, "OnResizeEnd", EventArgs.Empty);
                Assert.Equal(310, form.bitmap.Width);
            }
            using (MainForm form = Start())
            {
                // The snapped edge and the new width both come back after a restart.
                Assert.Equal(Screen.GetWorkingArea(form).Left, form.Left);
                Assert.Equal(310, form.ClientSize.Width);
            }
        }

        [Fact]
        public void Keys_ChangeSpeedDirectionAndPlaceAndOpenSettingsAndHelp()
        {
            using (MainForm form = StartFresh())
            {
                // The default speed is 30. Numpad + lowers it to 25 and the timer interval
                // follows, so a lower value means faster; two presses of - then give 35.
                Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Add));
                Assert.Equal(25, form.speed);
                Assert.Equal(25, Get<Timer>(form, "scrollTimer").Interval);
                Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Subtract));
                Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Subtract));
                Assert.Equal(35, form.speed);

                Raise(form, "OnKeyDown", new KeyEventArgs(Keys.H));
                Assert.True(form.scrollHorizontally);
                // NumPad3 jumps to three tenths of the strip, blockWidth * 3 / 10 with integer
                // division.
                Raise(form, "OnKeyDown", new KeyEventArgs(Keys.NumPad3));
                Assert.Equal(Get<int>(form, "blockWidth") * 3 / 10, Get<int>(form, "xTicker"));
                Raise(form, "OnKeyDown", new KeyEventArgs(Keys.V));
                Assert.False(form.scrollHorizontally);

                Raise(form, "OnKeyDown", new KeyEventArgs(Keys.S));
                Assert.NotNull(Open<SettingsDialog>());
                // The compared string names the opened window's type and caption.
                Assert.Equal("HelpForm: Help", Modal(() => Raise(form, "OnHelpRequested", new HelpEventArgs(Point.Empty))));
            }
            // The speed of 35 set by keys comes back at the next start, so key changes are saved
            // too.
            using (MainForm form = Start())
                Assert.Equal(35, form.speed);
        }

        [Fact]
        public void Menus_OpenSettingsHelpAboutAndTheTrayIconHidesAndShows()
        {
            using (MainForm form = StartFresh())
            {
                Assert.NotNull(OpenSettings(form));
                Assert.Equal("HelpForm: Help", Modal(() => Menu(form, "helpToolStripMenuItem").PerformClick()));
                Assert.Equal("AboutBox: About", Modal(() => Menu(form, "infoAboutToolStripMenuItem").PerformClick()));

                // The tray has no event method of the form's own, so its handler is called as the icon would.
                System.Reflection.MethodInfo trayClick = typeof(MainForm).GetMethod("notifyIcon_MouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                object[] left = { null, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0) };
                trayClick.Invoke(form, left);
                // Left clicks on the tray icon hide and show the ticker through its opacity, 0
                // then 1.
                Assert.Equal(0, form.Opacity);
                trayClick.Invoke(form, left);
                Assert.Equal(1, form.Opacity);

                Menu(form, "exitToolStripMenuItem").PerformClick();
                // Exit must close every open form, not only the ticker.
                Assert.Equal(0, Application.OpenForms.Count);
            }
        }

        [Fact]
        public void Messages_AddEditTickResetAndRemove()
        {
            using (MainForm form = StartFresh())
            {
                SettingsDialog dialog = OpenSettings(form);
                Button add = Get<Button>(dialog, "addButton");
                Modal(add.PerformClick, f => { ((AddMessageDialog)f).messageTextBox.Text = "First message"; f.DialogResult = DialogResult.OK; });
                Modal(add.PerformClick, f => { ((AddMessageDialog)f).messageTextBox.Text = "Second message"; f.DialogResult = DialogResult.OK; });
                Modal(add.PerformClick, f => f.DialogResult = DialogResult.OK);
                // The third add confirms an empty box, and the count of two shows that an empty
                // message is not added.
                Assert.Equal(2, form.messages.Count);
                Message m = (Message)form.messages[1];
                Assert.Equal("Second message", m.message);
                // A new message takes the default text colour FFFFFF and starts active.
                Assert.Equal("FFFFFF", m.color);
                Assert.True(m.active);

                ListView list = Get<ListView>(dialog, "messageListView");
                list.Items[1].Selected = true;
                Get<TextBox>(dialog, "messageTextBox").Text = "edited";
                // Editing the box below the list writes straight into the selected Message and its
                // list item, with no separate apply step.
                Assert.Equal("edited", m.message);
                Assert.Equal(new[] { "First message", "edited" }, new[] { list.Items[0].Text, list.Items[1].Text });
                list.Items[1].Checked = false;
                Assert.False(m.active);

                m.color = "FF0000";
                Get<Button>(dialog, "resetColorsButton").PerformClick();
                // Reset gives every message the default text colour again.
                Assert.Equal("FFFFFF", m.color);

                // The button and the list's context menu each remove one message, leaving the list
                // empty.
                Get<Button>(dialog, "removeButton").PerformClick();
                Assert.Equal("edited", ((Message)Assert.Single(form.messages)).message);
                Get<ContextMenuStrip>(dialog, "contextMenuStrip1").Items["removeToolStripMenuItem"].PerformClick();
                Assert.Empty(form.messages);
            }
        }

        [Fact]
        public void Look_ColoursFontDirectionSlidersAndWindowFollowTheDialog()
        {
            using (MainForm form = StartFresh())
            {
                form.messages.Add(Message(1, true, "FFFFFF", "text"));
                SettingsDialog dialog = OpenSettings(form);
                // Swatch 5 is Teal in the palette's first row, and it must reach both the returned
                // colour and the form's canvas.
                Assert.Equal(Color.Teal.ToArgb(), Pick(dialog, "canvasColorButton", 5).ToArgb());
                Assert.Equal(Color.Teal.ToArgb(), form.canvasColor.ToArgb());
                // Clicking a swatch closes its popup.
                Assert.Null(Open<ColorPaletteDialog>());
                // Swatch 10 is Red and swatch 3 is Olive. A message's colour is stored as hex, so
                // that check goes through ColorToHex.
                Assert.Equal(Pick(dialog, "defaultTextColorButton", 10).ToArgb(), form.defaultTextColor.ToArgb());
                Assert.Equal(Functions.ColorToHex(Pick(dialog, "messageTextColorButton", 3)), ((Message)form.messages[0]).color);

                CG.FontCombo.CGFontCombo font = Get<CG.FontCombo.CGFontCombo>(dialog, "fontComboBox");
                // Choosing whichever of the first two families isn't selected makes sure the
                // selection actually changes.
                font.SelectedIndex = font.SelectedIndex == 0 ? 1 : 0;
                Assert.Equal((string)font.SelectedItem, form.fontName);
                dialog.boldCheckBox.Checked = true;
                Assert.True(form.boldFont);
                dialog.fontSizeUpDown.Value = 20;
                // The new size reaches the form only after messages are pumped, so it is polled.
                Assert.True(PumpUntil(() => form.fontSize == 20, 2000));
                Get<CheckBox>(dialog, "antiAliasCheckBox").Checked = true;
                Assert.True(form.antiAlias);
                Get<CheckBox>(dialog, "centeredCheckBox").Checked = true;
                Assert.True(form.centerText);

                Get<RadioButton>(dialog, "horizontallyRadioButton").Checked = true;
                Assert.True(form.scrollHorizontally);
                Get<CheckBox>(dialog, "reverseCheckBox").Checked = true;
                Assert.True(form.reverse);

                // Speed 60 becomes the scroll timer's interval as it is, and opacity 70 becomes
                // 0.7.
                Get<TrackBar>(dialog, "speedTrackBar").Value = 60;
                Assert.Equal(60, Get<Timer>(form, "scrollTimer").Interval);
                Get<TrackBar>(dialog, "wheelTrackBar").Value = 40;
                Assert.Equal(40, form.wheelSpeed);
                Get<TrackBar>(dialog, "opacityTrackBar").Value = 70;
                Assert.Equal(0.7, form.Opacity, 2);

                Get<CheckBox>(dialog, "borderlessCheckBox").Checked = true;
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
                Get<CheckBox>(dialog, "topmostCheckBox").Checked = true;
                dialog.Close();
                Assert.True(form.TopMost);
            }
        }

        /// <summary>
        /// Opens the colour popup of a colour button and clicks one of its swatches
        /// </summary>
        private static Color Pick(SettingsDialog dialog, string button, int swatch)
        {
            Get<Button>(dialog, button).PerformClick();
            Control chosen = Open<ColorPaletteDialog>().Controls[swatch];
            Raise(chosen, "OnClick", EventArgs.Empty);
            return chosen.BackColor;
        }

        [Fact]
        public void TextFile_TickedScrollsTheFileLinesUntickedTheMessages()
        {
            using (MainForm form = StartFresh())
            {
                form.messages.Add(Message(1, true, "FF0000", "from the list"));
                SettingsDialog dialog = OpenSettings(form);
                // The path is set after the dialog opens. Ticking the box then loads the file's
                // three lines and redraws them in the white default text colour, with no red.
                Data.textFilePath = TextFile("one", "two", "three");
                CheckBox readTxt = Get<CheckBox>(dialog, "readTxtCheckBox");
                readTxt.Checked = true;
                Assert.Equal(3, form.txtMessages.Count);
                Assert.True(HasColour(form.bitmap, Color.White));
                Assert.False(HasColour(form.bitmap, Color.Red));
                // Unticking goes back to the message list, drawn in its own red.
                readTxt.Checked = false;
                Assert.True(HasColour(form.bitmap, Color.Red));
                Assert.False(HasColour(form.bitmap, Color.White));
            }
        }

        [Fact]
        public void KeepSettings_WhatTheDialogSetsComesBackAtTheNextStart()
        {
            using (MainForm form = StartFresh())
            {
                SettingsDialog dialog = OpenSettings(form);
                Modal(Get<Button>(dialog, "addButton").PerformClick, f => { ((AddMessageDialog)f).messageTextBox.Text = "kept"; f.DialogResult = DialogResult.OK; });
                Get<TrackBar>(dialog, "speedTrackBar").Value = 70;
                Get<RadioButton>(dialog, "horizontallyRadioButton").Checked = true;
                Get<CheckBox>(dialog, "borderlessCheckBox").Checked = true;
                // The close button must save, since the second start sees the message, speed 70,
                // horizontal scrolling and the borderless frame.
                Get<Button>(dialog, "closeButton").PerformClick();
            }
            using (MainForm form = Start())
            {
                Assert.Equal("kept", ((Message)Assert.Single(form.messages)).message);
                Assert.Equal(70, form.speed);
                Assert.True(form.scrollHorizontally);
                Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
            }
        }

        [Fact]
        public void Autostart_TickingRegistersTheProgramAndUntickingRemovesIt()
        {
            using (MainForm form = StartFresh())
            {
                CheckBox autostart = Get<CheckBox>(OpenSettings(form), "autostartCheckBox");
                autostart.Checked = true;
                // This checks the per-user Run value that Data.HandleShortcut writes, quoted path
                // included. A null after unticking means the value was removed, not blanked.
                using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                    Assert.Equal("\"" + Application.ExecutablePath + "\"", run.GetValue("Scroller"));
                autostart.Checked = false;
                using (RegistryKey run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                    Assert.Null(run.GetValue("Scroller"));
            }
        }

        [Fact]
        public void ActiveTime_ConfirmsTheWindowAndHidesOutsideShowsInside()
        {
            // The range is taken from the other half of the day, so it excludes the current hour
            // whenever the test runs.
            int hour = DateTime.Now.Hour;
            string outside = hour < 12 ? "13:00-14:00" : "01:00-02:00";
            using (MainForm form = StartFresh())
            {
                SettingsDialog dialog = OpenSettings(form);
                Get<CheckBox>(dialog, "autoHideCheckBox").Checked = true;
                Get<TextBox>(dialog, "timeTextBox").Text = outside;
                // Closing with a valid range shows a confirmation, and outside the range the
                // ticker fades to opacity 0.
                Assert.Equal("MessageBoxForm: Timer activated", Modal(dialog.Close));
                Assert.True(PumpUntil(() => form.Opacity == 0, 2000));

                dialog = OpenSettings(form);
                // This range covers the current time, so the ticker comes back to opacity 1.
                Get<TextBox>(dialog, "timeTextBox").Text = "00:00-23:59";
                Assert.Equal("MessageBoxForm: Timer activated", Modal(dialog.Close));
                Assert.True(PumpUntil(() => form.Opacity == 1, 2000));

                dialog = OpenSettings(form);
                // A one-digit hour breaks the HH:MM form and brings an error instead.
                Get<TextBox>(dialog, "timeTextBox").Text = "8:30-17:00";
                Assert.Equal("MessageBoxForm: Error", Modal(dialog.Close));
                // Data's fields are static and outlive the form, so the flag is switched off by
                // hand.
                Data.autoHide = false;
            }
        }

        [Fact]
        public void HelpAndAbout_ExplainTheControlsAndShowNameAndVersion()
        {
            using (HelpForm help = new HelpForm())
            {
                // Controls[0] is the text box because it was added first; the label in AboutBox is
                // likewise its first control.
                string text = help.Controls[0].Text;
                foreach (string word in new[] { "wheel", "drag", "+ / -", "H / V", "S\t", "0-9", "F1", "Active Time", "Autostart", "Text File", "Transparency" })
                    Assert.Contains(word, text);
            }
            using (AboutBox about = new AboutBox())
                Assert.Equal("Scroller" + Environment.NewLine + "Version " + typeof(MainForm).Assembly.GetName().Version, about.Controls[0].Text);
        }
    }
}
