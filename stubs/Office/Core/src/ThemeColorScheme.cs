// Stand-in for Office's shared object library (Microsoft.Office.Core): a document theme's colour
// scheme. A new scheme holds the colours of Office's default theme; each colour can be set.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Microsoft.Office.Core
{
    [DataContract]
    public partial class ThemeColorScheme
    {
        /// <summary>Dark 1, light 1, dark 2, light 2, accents 1 to 6, hyperlink, followed hyperlink, as 0xRRGGBB.</summary>
        static readonly int[] OfficeTheme = { 0x000000, 0xFFFFFF, 0x1F497D, 0xEEECE1, 0x4F81BD, 0xC0504D, 0x9BBB59,
            0x8064A2, 0x4BACC6, 0xF79646, 0x0000FF, 0x800080 };

        [DataMember] List<ThemeColor> colors = OfficeTheme
            .Select(c => new ThemeColor { RGB = (c >> 16) + (c & 0xFF00) + ((c & 0xFF) << 16) }).ToList();

        public ThemeColor Colors(MsoThemeColorSchemeIndex Index)
        {
            return colors[(int)Index - 1];
        }
    }

    [DataContract]
    public partial class ThemeColor
    {
        /// <summary>A colour as Office keeps it: red + green * 256 + blue * 65536.</summary>
        [DataMember] int rgb;

        public int RGB { get { return rgb; } set { rgb = value; } }
    }
}
