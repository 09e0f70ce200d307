// Stand-in for the third-party CG.FontCombo control, which no package registry serves: a ComboBox
// listing the installed font families, with the one member the settings dialog calls beyond
// ComboBox's own.
using System.Drawing;
using System.Windows.Forms;

namespace CG.FontCombo
{
    public class CGFontCombo : ComboBox
    {
        public CGFontCombo()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (FontFamily family in FontFamily.Families)
                Items.Add(family.Name);
        }

        public FontFamily SelectedFontFamily
        {
            get { return SelectedItem == null ? null : new FontFamily((string)SelectedItem); }
            set { SelectedItem = value.Name; }
        }
    }
}
