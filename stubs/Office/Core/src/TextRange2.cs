// Stand-in for Office's shared object library (Microsoft.Office.Core): text frames, their font, and
// fills with their colours, as plain objects that keep what is set (the parts are made on first use).
using System.Runtime.Serialization;

namespace Microsoft.Office.Core
{
    [DataContract]
    public partial class TextFrame2
    {
        [DataMember] TextRange2 textRange;

        public TextRange2 TextRange
        {
            get { return textRange ?? (textRange = new TextRange2()); }
        }
    }

    [DataContract]
    public partial class TextRange2
    {
        [DataMember] Font2 font;

        public Font2 Font
        {
            get { return font ?? (font = new Font2()); }
        }
    }

    [DataContract]
    public partial class Font2
    {
        /// <summary>
        /// New fonts read as 宋体 at 10 points, plain, whatever the document holds. Office reports
        /// the font actually applied.
        /// </summary>
        [DataMember] string nameFarEast = "宋体";
        [DataMember] float size = 10;
        [DataMember] int bold, italic, underlineStyle;
        [DataMember] FillFormat fill;

        public string NameFarEast { get { return nameFarEast; } set { nameFarEast = value; } }

        public float Size { get { return size; } set { size = value; } }

        public MsoTriState Bold { get { return (MsoTriState)bold; } set { bold = (int)value; } }

        public MsoTriState Italic { get { return (MsoTriState)italic; } set { italic = (int)value; } }

        public MsoTextUnderlineType UnderlineStyle
        {
            get { return (MsoTextUnderlineType)underlineStyle; }
            set { underlineStyle = (int)value; }
        }

        public FillFormat Fill
        {
            get { return fill ?? (fill = new FillFormat()); }
        }
    }

    [DataContract]
    public partial class FillFormat
    {
        [DataMember] ColorFormat foreColor, backColor;
        [DataMember] int type = (int)MsoFillType.msoFillSolid;
        [DataMember] int gradientStyle, gradientVariant, presetGradientType, presetTexture, pattern;
        [DataMember] string textureName = "";

        public ColorFormat ForeColor
        {
            get { return foreColor ?? (foreColor = new ColorFormat()); }
        }

        public ColorFormat BackColor
        {
            get { return backColor ?? (backColor = new ColorFormat()); }
        }

        public MsoFillType Type { get { return (MsoFillType)type; } set { type = (int)value; } }

        public MsoGradientStyle GradientStyle
        {
            get { return (MsoGradientStyle)gradientStyle; }
            set { gradientStyle = (int)value; }
        }

        public int GradientVariant { get { return gradientVariant; } set { gradientVariant = value; } }

        public MsoPresetGradientType PresetGradientType
        {
            get { return (MsoPresetGradientType)presetGradientType; }
            set { presetGradientType = (int)value; }
        }

        public MsoPresetTexture PresetTexture
        {
            get { return (MsoPresetTexture)presetTexture; }
            set { presetTexture = (int)value; }
        }

        public string TextureName { get { return textureName; } set { textureName = value; } }

        public MsoPatternType Pattern { get { return (MsoPatternType)pattern; } set { pattern = (int)value; } }
    }

    [DataContract]
    public partial class ColorFormat
    {
        /// <summary>A colour as Office keeps it: red + green * 256 + blue * 65536.</summary>
        [DataMember] int rgb;

        public int RGB { get { return rgb; } set { rgb = value; } }
    }
}
