/*
 * Shows 24 fixed colours as an 8-by-3 grid of clickable panels in a borderless window at the given
 * screen point. Clicking a swatch passes its colour and the button that opened the popup to the
 * settings dialog's SetColor, then closes the popup. Losing focus closes it with no colour chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Scroller
{
    /// <summary>
    /// Borderless popup with a grid of colour swatches, opened under a colour button of the
    /// settings dialog
    /// </summary>
    public class ColorPaletteDialog : Form
    {
        private const int Columns = 8;
        private const int Swatch = 18;

        private static readonly Color[] colors = {
            Color.Black, Color.Gray, Color.Maroon, Color.Olive, Color.Green, Color.Teal, Color.Navy, Color.Purple,
            Color.White, Color.Silver, Color.Red, Color.Yellow, Color.Lime, Color.Aqua, Color.Blue, Color.Fuchsia,
            Color.DimGray, Color.LightGray, Color.Orange, Color.Gold, Color.YellowGreen, Color.SkyBlue, Color.RoyalBlue, Color.Pink };

        private SettingsDialog settingsDialog;
        private Button callingButton;

        public ColorPaletteDialog(SettingsDialog settingsDialog, Button callingButton, int x, int y)
        {
            this.settingsDialog = settingsDialog;
            this.callingButton = callingButton;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Location = new Point(x, y);
            // 8 columns of 18-pixel swatches on a 20-pixel pitch, plus a 2-pixel margin, give a
            // width of 162. 24 / 8 = 3 rows give a height of 62. Integer division drops a partial
            // last row, so the colour count must stay a multiple of Columns.
            this.ClientSize = new Size(Columns * (Swatch + 2) + 2, colors.Length / Columns * (Swatch + 2) + 2);
            for (int i = 0; i < colors.Length; i++)
            {
                Panel swatch = new Panel();
                swatch.BackColor = colors[i];
                swatch.BorderStyle = BorderStyle.FixedSingle;
                // Swatch i sits in column i % 8 and row i / 8. For i = 10 that is left 2 + 2 * 20
                // = 42 and top 2 + 1 * 20 = 22.
                swatch.Bounds = new Rectangle(2 + i % Columns * (Swatch + 2), 2 + i / Columns * (Swatch + 2), Swatch, Swatch);
                swatch.Click += new EventHandler(this.swatch_Click);
                this.Controls.Add(swatch);
            }
            this.Deactivate += new EventHandler(this.ColorPaletteDialog_Deactivate);
        }

        private void swatch_Click(object sender, EventArgs e)
        {
            settingsDialog.SetColor(callingButton, ((Control)sender).BackColor);
            Close();
        }

        private void ColorPaletteDialog_Deactivate(object sender, EventArgs e)
        {
            Close();
        }
    }
}
