/*
 * Checks that settings and messages survive a save and a fresh start, that first-start defaults
 * fit the settings dialog, the hex colour and message-lookup helpers, how the canvas width follows
 * active messages and the text file, the speed-key bounds and snapping to screen edges. Each test
 * starts a form through Ticker, sets or reads its fields directly or by reflection, and pumps
 * window messages so that timers and moves take effect. Data's fields are static and shared
 * between forms, so tests turn flags they set back off.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static Scroller.Tests.Ticker;

namespace Scroller.Tests
{
    /// <summary>
    /// The rules the features rest on
    /// </summary>
    public class RuleTests : TickerTest
    {
        [Fact]
        public void SaveAndRead_KeepEverySettingAndMessage()
        {
            // StartFresh deletes the settings file, so only what this form saves is read back
            // below.
            using (MainForm form = StartFresh())
            {
                form.fontName = "Courier New";
                // The chained assignment sets all six flags to true.
                form.boldFont = form.antiAlias = form.scrollHorizontally = form.reverse = form.centerText = form.autostart = true;
                form.fontSize = 18;
                form.speed = 45;
                form.wheelSpeed = 35;
                form.opacity = 80;
                form.canvasColor = Color.FromArgb(1, 2, 3);
                form.defaultTextColor = Color.FromArgb(250, 128, 7);
                form.formX = 50;
                form.formY = 60;
                Data.borderless = Data.topmost = Data.readTxt = Data.autoHide = true;
                Data.textFilePath = "/no/such/file.txt";
                Data.activeTime = "08:30-17:00";
                // The CR LF, angle brackets, ampersand and quotes check that such characters come
                // back unchanged after saving and reading.
                form.messages.Add(Message(3, true, "00FF00", "two\r\nlines <&> \"quoted\""));
                form.messages.Add(Message(7, false, "123456", "inactive"));
                Data.Save();
                // autoHide is saved as true but switched off at once so that it does not stay on
                // in the shared static state.
                Data.autoHide = false;
            }
            // Start keeps the settings file, so this form reads what Save wrote.
            using (MainForm form = Start())
            {
                // Start reads autoHide back as true; it is turned off before any check and is not
                // itself asserted.
                Data.autoHide = false;
                Assert.Equal("Courier New", form.fontName);
                Assert.True(form.boldFont && form.antiAlias && form.scrollHorizontally && form.reverse && form.centerText && form.autostart);
                // The order is fontSize 18, speed 45, wheelSpeed 35, opacity 80, formX 50, formY
                // 60.
                Assert.Equal(new[] { 18, 45, 35, 80, 50, 60 }, new[] { form.fontSize, form.speed, form.wheelSpeed, form.opacity, form.formX, form.formY });
                // Comparing ToArgb values compares only the channels, not how each Color was
                // built.
                Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), form.canvasColor.ToArgb());
                Assert.Equal(Color.FromArgb(250, 128, 7).ToArgb(), form.defaultTextColor.ToArgb());
                // The stored opacity of 80 becomes a Form.Opacity of 0.8, checked to two decimal
                // places.
                Assert.Equal(0.8, form.Opacity, 2);
                Assert.True(Data.borderless && Data.topmost && Data.readTxt);
                Assert.Equal("/no/such/file.txt", Data.textFilePath);
                Assert.Equal("08:30-17:00", Data.activeTime);
                Assert.Equal(2, form.messages.Count);
                Message first = (Message)form.messages[0], second = (Message)form.messages[1];
                // Messages keep their order, so index 0 is the one with id 3.
                Assert.Equal(new object[] { 3, true, "00FF00", "two\r\nlines <&> \"quoted\"" }, new object[] { first.id, first.active, first.color, first.message });
                Assert.Equal(new object[] { 7, false, "123456", "inactive" }, new object[] { second.id, second.active, second.color, second.message });
            }
        }

        [Fact]
        public void FirstStart_DefaultsLieInsideTheDialogControls()
        {
            using (MainForm form = StartFresh())
            {
                // On a first start the dialog must show speed 30, wheel 20, opacity 100, font size
                // 12 and the time range 00:00-00:00.
                SettingsDialog dialog = OpenSettings(form);
                Assert.Equal(30, Get<TrackBar>(dialog, "speedTrackBar").Value);
                Assert.Equal(20, Get<TrackBar>(dialog, "wheelTrackBar").Value);
                Assert.Equal(100, Get<TrackBar>(dialog, "opacityTrackBar").Value);
                Assert.Equal(12, dialog.fontSizeUpDown.Value);
                Assert.Equal("00:00-00:00", Get<TextBox>(dialog, "timeTextBox").Text);
                Assert.Equal(Color.Black.ToArgb(), form.BackColor.ToArgb());
                Assert.Empty(form.messages);
            }
        }

        [Fact]
        public void Functions_ConvertHexColoursBothWaysAndFindMessages()
        {
            Assert.Equal("01ABFF", Functions.ColorToHex(Color.FromArgb(1, 171, 255)));
            Assert.Equal(Color.FromArgb(1, 171, 255).ToArgb(), Functions.HexToColor("01ABFF").ToArgb());
            // An empty or null hex string gives black rather than an error.
            Assert.Equal(Color.Black, Functions.HexToColor(""));
            Assert.Equal(Color.Black, Functions.HexToColor(null));
            using (MainForm form = StartFresh())
            {
                form.messages.Add(Message(4, true, "FFFFFF", "four"));
                form.messages.Add(Message(2, true, "FFFFFF", "two"));
                // The next ID is one above the highest, 4, not the count of 2, so gaps in the IDs
                // do not cause a clash.
                Assert.Equal(5, Functions.GetNextID(form.messages));
                // GetMessageFromID takes no list, so it finds the messages of the form just
                // started; for an ID that no message has it returns null.
                Assert.Equal("two", Functions.GetMessageFromID(2).message);
                Assert.Null(Functions.GetMessageFromID(3));
            }
        }

        [Fact]
        public void CreateCanvas_SkipsInactiveMessagesAndUsesTheFileOnlyWhileReadTxtIsOn()
        {
            using (MainForm form = StartFresh())
            {
                form.scrollHorizontally = true;
                // With no messages and horizontal scrolling, the canvas is 100 pixels wide.
                form.CreateCanvas();
                Assert.Equal(100, form.bitmap.Width);
                form.messages.Add(Message(1, true, "FFFFFF", "short"));
                form.CreateCanvas();
                int width = form.bitmap.Width;
                form.messages.Add(Message(2, false, "FFFFFF", "a much longer message that is switched off"));
                form.CreateCanvas();
                // The inactive message, though longer, leaves the width unchanged.
                Assert.Equal(width, form.bitmap.Width);

                Data.textFilePath = TextFile("a much longer line read from the text file");
                // While readTxt is off, TryTextFile leaves the canvas as it was.
                form.TryTextFile();
                Assert.Equal(width, form.bitmap.Width);
                Data.readTxt = true;
                form.TryTextFile();
                Assert.Single(form.txtMessages);
                // With one line read from the file, the longer text widens the canvas.
                Assert.True(form.bitmap.Width > width);
                Data.readTxt = false;
            }
        }

        [Fact]
        public void SpeedKeys_StepByOneNearTheBoundsAndStopAt10And100()
        {
            using (MainForm form = StartFresh())
            {
                // Add lowers the value by one near the lower bound: 12, 11, 10, then 10 again.
                form.speed = 12;
                for (int i = 0; i < 3; i++)
                    Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Add));
                Assert.Equal(10, form.speed);
                form.speed = 97;
                // Subtract raises the value: 98, 99, 100, then 100 again; the scroll timer's
                // interval follows the speed.
                for (int i = 0; i < 4; i++)
                    Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Subtract));
                Assert.Equal(100, form.speed);
                Assert.Equal(100, Get<Timer>(form, "scrollTimer").Interval);
            }
        }

        [Fact]
        public void Move_SnapsWithin10PixelsOfAnyEdgeOnly()
        {
            using (MainForm form = StartFresh())
            {
                Rectangle area = Screen.GetWorkingArea(form);
                // Nine pixels from the right and top edges, the form snaps to both within a
                // second.
                form.Location = new Point(area.Right - form.Width - 9, area.Top + 9);
                Assert.True(PumpUntil(() => form.Location == new Point(area.Right - form.Width, area.Top), 1000));
                // Five pixels above the bottom, only the bottom edge snaps; the left edge stays
                // 300 pixels away.
                form.Location = new Point(area.Left + 300, area.Bottom - form.Height - 5);
                Assert.True(PumpUntil(() => form.Top == area.Bottom - form.Height, 1000));
                // Eleven pixels is outside the range, so the form stays put and formX records the
                // new left edge.
                form.Location = new Point(area.Left + 11, area.Top + 11);
                Pump(300);
                Assert.Equal(new Point(area.Left + 11, area.Top + 11), form.Location);
                Assert.Equal(area.Left + 11, form.formX);
            }
        }
    }
}
