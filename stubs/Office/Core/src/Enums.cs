// Stand-in for Office's shared object library (Microsoft.Office.Core): its enums, with the members the
// code uses and Office's numeric values.
namespace Microsoft.Office.Core
{
    public enum MsoTriState
    {
        msoTrue = -1,
        msoFalse = 0
    }

    public enum MsoTextUnderlineType
    {
        msoNoUnderline = 0
    }

    public enum MsoThemeColorSchemeIndex
    {
        msoThemeDark1 = 1,
        msoThemeLight1 = 2,
        msoThemeDark2 = 3,
        msoThemeLight2 = 4,
        msoThemeAccent1 = 5,
        msoThemeAccent2 = 6,
        msoThemeAccent3 = 7,
        msoThemeAccent4 = 8,
        msoThemeAccent5 = 9,
        msoThemeAccent6 = 10
    }

    public enum MsoFillType
    {
        msoFillSolid = 1,
        msoFillGradient = 3,
        msoFillPicture = 6
    }

    public enum MsoGradientStyle
    {
    }

    public enum MsoPresetGradientType
    {
    }

    public enum MsoPresetTexture
    {
    }

    public enum MsoPatternType
    {
    }
}
