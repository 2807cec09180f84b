// Stand-in for Word's object model (Microsoft.Office.Interop.Word): character, paragraph, border,
// shading, fill, line and effect formats, styles and list formats. Each keeps what is set; unset
// values read as Word's defaults for a new document.
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Word
{
    public class Font : WordObject
    {
        public string Name { get { return Get("宋体"); } set { Set(value); } }
        public string NameFarEast { get { return Get("宋体"); } set { Set(value); } }
        public string NameAscii { get { return Get("Times New Roman"); } set { Set(value); } }
        public float Size { get { return Get(10.5f); } set { Set(value); } }
        public int Bold { get { return Get(0); } set { Set(value); } }
        public int Italic { get { return Get(0); } set { Set(value); } }
        public WdColor Color { get { return Get(WdColor.wdColorAutomatic); } set { Set(value); } }
        public WdColorIndex ColorIndex { get { return Get(WdColorIndex.wdAuto); } set { Set(value); } }
        public WdUnderline Underline { get { return Get(WdUnderline.wdUnderlineNone); } set { Set(value); } }
        public WdColor UnderlineColor { get { return Get(WdColor.wdColorAutomatic); } set { Set(value); } }
        public WdEmphasisMark EmphasisMark { get { return Get(WdEmphasisMark.wdEmphasisMarkNone); } set { Set(value); } }
        public int Superscript { get { return Get(0); } set { Set(value); } }
        public int Subscript { get { return Get(0); } set { Set(value); } }
        public float Spacing { get { return Get(0f); } set { Set(value); } }
        public int Position { get { return Get(0); } set { Set(value); } }
        public int Scaling { get { return Get(100); } set { Set(value); } }
        public WdAnimation Animation { get { return Get(WdAnimation.wdAnimationNone); } set { Set(value); } }
        public int Hidden { get { return Get(0); } set { Set(value); } }
        public int StrikeThrough { get { return Get(0); } set { Set(value); } }
        public int Outline { get { return Get(0); } set { Set(value); } }
        public int Emboss { get { return Get(0); } set { Set(value); } }
        public int Engrave { get { return Get(0); } set { Set(value); } }
        public Borders Borders { get { return Part<Borders>(); } }
        public Shading Shading { get { return Part<Shading>(); } }
        public FillFormat Fill { get { return Part<FillFormat>(); } }
        public LineFormat Line { get { return Part<LineFormat>(); } }
        public GlowFormat Glow { get { return Part<GlowFormat>(); } }
        public ShadowFormat TextShadow { get { return Part<ShadowFormat>(); } }
        public ThreeDFormat ThreeD { get { return Part<ThreeDFormat>(); } }
        public ReflectionFormat Reflection { get { return Part<ReflectionFormat>(); } }
        public ColorFormat TextColor { get { return Part<ColorFormat>(); } }
    }

    public class ParagraphFormat : WordObject
    {
        public WdParagraphAlignment Alignment { get { return Get(WdParagraphAlignment.wdAlignParagraphLeft); } set { Set(value); } }
        public float FirstLineIndent { get { return Get(0f); } set { Set(value); } }
        public float CharacterUnitFirstLineIndent { get { return Get(0f); } set { Set(value); } }
        public float LeftIndent { get { return Get(0f); } set { Set(value); } }
        public float CharacterUnitLeftIndent { get { return Get(0f); } set { Set(value); } }
        public float RightIndent { get { return Get(0f); } set { Set(value); } }
        public float CharacterUnitRightIndent { get { return Get(0f); } set { Set(value); } }
        public float SpaceBefore { get { return Get(0f); } set { Set(value); } }
        public float SpaceAfter { get { return Get(0f); } set { Set(value); } }
        public float LineUnitBefore { get { return Get(0f); } set { Set(value); } }
        public float LineUnitAfter { get { return Get(0f); } set { Set(value); } }
        public WdLineSpacing LineSpacingRule { get { return Get(WdLineSpacing.wdLineSpaceSingle); } set { Set(value); } }
        public float LineSpacing { get { return Get(12f); } set { Set(value); } }
        public WdOutlineLevel OutlineLevel { get { return Get(WdOutlineLevel.wdOutlineLevelBodyText); } set { Set(value); } }
        public Borders Borders { get { return Part<Borders>(); } }
        public Shading Shading { get { return Part<Shading>(); } }
    }

    public class Border : WordObject
    {
        public WdLineStyle LineStyle { get { return Get(WdLineStyle.wdLineStyleNone); } set { Set(value); } }
        public WdLineWidth LineWidth { get { return Get(WdLineWidth.wdLineWidth050pt); } set { Set(value); } }
        public WdColor Color { get { return Get(WdColor.wdColorAutomatic); } set { Set(value); } }
        public WdColorIndex ColorIndex { get { return Get(WdColorIndex.wdAuto); } set { Set(value); } }
    }

    public class Borders : WordObject
    {
        public Border this[WdBorderType Index] { get { return Part<Border>(Index.ToString()); } }
        /// <summary>The four outside borders together, as Borders.Outside* reads and sets them.</summary>
        Border Outside
        {
            get
            {
                var sides = new[] { WdBorderType.wdBorderTop, WdBorderType.wdBorderLeft, WdBorderType.wdBorderBottom, WdBorderType.wdBorderRight };
                return new Border { Over = w => sides.SelectMany(t => { var b = this[t]; return b.Over != null ? b.Over(w) : new List<WordObject> { b }; }).ToList() };
            }
        }
        public WdLineStyle OutsideLineStyle { get { return Outside.LineStyle; } set { Outside.LineStyle = value; } }
        public WdLineWidth OutsideLineWidth { get { return Outside.LineWidth; } set { Outside.LineWidth = value; } }
        public WdColor OutsideColor { get { return Outside.Color; } set { Outside.Color = value; } }
        public WdColorIndex OutsideColorIndex { get { return Outside.ColorIndex; } set { Outside.ColorIndex = value; } }
        public bool Shadow { get { return Get(false); } set { Set(value); } }
        public bool HasHorizontal { get { return this[WdBorderType.wdBorderHorizontal].LineStyle != WdLineStyle.wdLineStyleNone; } }
        public bool HasVertical { get { return this[WdBorderType.wdBorderVertical].LineStyle != WdLineStyle.wdLineStyleNone; } }
        /// <summary>The borders that are drawn.</summary>
        public int Count
        {
            get { return new[] { WdBorderType.wdBorderTop, WdBorderType.wdBorderLeft, WdBorderType.wdBorderBottom, WdBorderType.wdBorderRight, WdBorderType.wdBorderHorizontal, WdBorderType.wdBorderVertical }.Count(t => this[t].LineStyle != WdLineStyle.wdLineStyleNone); }
        }
    }

    public class Shading : WordObject
    {
        public WdTextureIndex Texture { get { return Get(WdTextureIndex.wdTextureNone); } set { Set(value); } }
        public WdColor ForegroundPatternColor { get { return Get(WdColor.wdColorAutomatic); } set { Set(value); } }
        public WdColorIndex ForegroundPatternColorIndex { get { return Get(WdColorIndex.wdAuto); } set { Set(value); } }
        public WdColor BackgroundPatternColor { get { return Get(WdColor.wdColorAutomatic); } set { Set(value); } }
        public WdColorIndex BackgroundPatternColorIndex { get { return Get(WdColorIndex.wdAuto); } set { Set(value); } }
    }

    public class ColorFormat : WordObject
    {
        public int RGB { get { return Get(0); } set { Set(value); } }
        public WdThemeColorIndex ObjectThemeColor { get { return Get(WdThemeColorIndex.wdNotThemeColor); } set { Set(value); } }
        public MsoColorType Type { get { return Get(MsoColorType.msoColorTypeRGB); } set { Set(value); } }
        public float Brightness { get { return Get(0f); } set { Set(value); } }
    }

    public class FillFormat : WordObject
    {
        public MsoFillType Type { get { return Get(MsoFillType.msoFillSolid); } set { Set(value); } }
        public float Transparency { get { return Get(0f); } set { Set(value); } }
        public ColorFormat ForeColor { get { return Part<ColorFormat>(); } }
        public float GradientAngle { get { return Get(0f); } set { Set(value); } }
        public MsoGradientColorType GradientColorType { get { return Get(MsoGradientColorType.msoGradientOneColor); } set { Set(value); } }
        public float GradientDegree { get { return Get(0f); } set { Set(value); } }
        public MsoGradientStyle GradientStyle { get { return Get(default(MsoGradientStyle)); } set { Set(value); } }
        public int GradientVariant { get { return Get(0); } set { Set(value); } }
    }

    public class LineFormat : WordObject
    {
        public float Weight { get { return Get(0.75f); } set { Set(value); } }
        public ColorFormat ForeColor { get { return Part<ColorFormat>(); } }
        public MsoLineDashStyle DashStyle { get { return Get(MsoLineDashStyle.msoLineSolid); } set { Set(value); } }
        public float Transparency { get { return Get(0f); } set { Set(value); } }
        public MsoLineStyle Style { get { return Get(MsoLineStyle.msoLineSingle); } set { Set(value); } }
        public MsoTriState Visible { get { return Get(MsoTriState.msoFalse); } set { Set(value); } }
    }

    public class GlowFormat : WordObject
    {
        public float Radius { get { return Get(0f); } set { Set(value); } }
        public ColorFormat Color { get { return Part<ColorFormat>(); } }
        public float Transparency { get { return Get(0f); } set { Set(value); } }
    }

    public class ShadowFormat : WordObject
    {
        public MsoShadowType Type { get { return Get(MsoShadowType.msoShadowMixed); } set { Set(value); } }
        public MsoShadowStyle Style { get { return Get(MsoShadowStyle.msoShadowStyleMixed); } set { Set(value); } }
        public MsoTriState Visible { get { return Get(MsoTriState.msoFalse); } set { Set(value); } }
        public float OffsetX { get { return Get(0f); } set { Set(value); } }
        public float OffsetY { get { return Get(0f); } set { Set(value); } }
        public float Blur { get { return Get(0f); } set { Set(value); } }
        public ColorFormat ForeColor { get { return Part<ColorFormat>(); } }
        public float Transparency { get { return Get(0f); } set { Set(value); } }
        public float Size { get { return Get(100f); } set { Set(value); } }
    }

    public class ThreeDFormat : WordObject
    {
        public float Depth { get { return Get(0f); } set { Set(value); } }
        public MsoTriState Visible { get { return Get(MsoTriState.msoFalse); } set { Set(value); } }
        public float LightAngle { get { return Get(0f); } set { Set(value); } }
        public float RotationX { get { return Get(0f); } set { Set(value); } }
        public float RotationY { get { return Get(0f); } set { Set(value); } }
        public float RotationZ { get { return Get(0f); } set { Set(value); } }
    }

    public class ReflectionFormat : WordObject
    {
        public float Blur { get { return Get(0f); } set { Set(value); } }
        public float Offset { get { return Get(0f); } set { Set(value); } }
        public float Size { get { return Get(0f); } set { Set(value); } }
        public float Transparency { get { return Get(0f); } set { Set(value); } }
        public MsoReflectionType Type { get { return Get(MsoReflectionType.msoReflectionTypeNone); } set { Set(value); } }
    }

    public class DropCap : WordObject
    {
        public WdDropPosition Position { get { return Get(WdDropPosition.wdDropNone); } set { Set(value); } }
        public float LinesToDrop { get { return Get(3f); } set { Set(value); } }
        public string FontName { get { return Get(""); } set { Set(value); } }
        public float DistanceFromText { get { return Get(0f); } set { Set(value); } }
    }

    public class Style : WordObject
    {
        public string NameLocal { get { return Get(""); } set { Set(value); } }
        public string Description { get { return Get(""); } set { Set(value); } }
        public Font Font { get { return Part<Font>(); } }
    }

    /// <summary>The document's styles, found by local name and made on first use ("正文" is Normal).</summary>
    public class Styles : WordCollection<Style>
    {
        public Style this[object Index] { get { return Find(this, (string)Index); } }
        internal static Style Find(WordObject from, string name)
        {
            var styles = from.Up<_Document>().Part<Styles>("Styles");
            name = name ?? "正文";
            return styles.Items.FirstOrDefault(s => s.NameLocal == name) ?? styles.Adopt(styles.List<Style>("Items"), new Style { NameLocal = name });
        }
        internal static string NameOf(object style) { return style as string ?? ((Style)style).NameLocal; }
    }

    public class ListFormat : WordObject
    {
        public WdListType ListType { get { return Get(WdListType.wdListNoNumbering); } set { Set(value); } }
        public string ListString { get { return Get<string>(null); } set { Set(value); } }
        public int ListValue { get { return Get(0); } set { Set(value); } }
        public object ListStyle { get { return Get<string>(null); } set { Set(Styles.NameOf(value)); } }
        /// <summary>Paragraphs with the same list number belong to one list.</summary>
        public int ListNumber { get { return Get(0); } set { Set(value); } }
        /// <summary>None for a paragraph outside any list, as in Word.</summary>
        public ListTemplate ListTemplate { get { return ListType == WdListType.wdListNoNumbering ? null : Part<ListTemplate>(); } }
        public List List
        {
            get
            {
                var story = ((Paragraph)Parent).Story;
                return new List { ListParagraphs = new ListParagraphs { Source = () => story.Paras.Where(p => p.ListFormat.ListNumber == ListNumber).ToList() } };
            }
        }
    }

    public class List : WordObject
    {
        public ListParagraphs ListParagraphs { get; internal set; }
    }

    public class ListParagraphs : WordCollection<Paragraph>
    {
        public Paragraph this[int Index] { get { return At(Index); } }
    }

    public class ListTemplate : WordObject
    {
        public ListLevels ListLevels { get { return Part<ListLevels>(); } }
    }

    public class ListLevels : WordObject
    {
        public ListLevel this[int Index] { get { return Part<ListLevel>("Level" + Index); } }
    }

    public class ListLevel : WordObject
    {
        public Font Font { get { return Part<Font>(); } }
    }
}
