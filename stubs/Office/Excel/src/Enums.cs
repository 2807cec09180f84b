// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): its enums, with the members the
// code and the answer keys use and Excel's numeric values.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlCellType
    {
        xlCellTypeLastCell = 11
    }

    public enum XlUnderlineStyle
    {
        xlUnderlineStyleNone = -4142,
        xlUnderlineStyleSingle = 2,
        xlUnderlineStyleDouble = -4119
    }

    public enum XlHAlign
    {
        xlHAlignGeneral = 1,
        xlHAlignLeft = -4131,
        xlHAlignCenter = -4108,
        xlHAlignRight = -4152
    }

    public enum XlVAlign
    {
        xlVAlignBottom = -4107,
        xlVAlignTop = -4160,
        xlVAlignCenter = -4108
    }

    public enum XlBordersIndex
    {
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10
    }

    public enum XlLineStyle
    {
        xlContinuous = 1,
        xlDash = -4115,
        xlLineStyleNone = -4142
    }

    public enum XlPattern
    {
        xlPatternNone = -4142,
        xlPatternSolid = 1,
        xlPatternGray75 = -4126,
        xlPatternGray50 = -4125,
        xlPatternGray25 = -4124,
        xlPatternGray16 = 17,
        xlPatternGray8 = 18,
        xlPatternHorizontal = -4128,
        xlPatternVertical = -4166,
        xlPatternDown = -4121,
        xlPatternUp = -4162,
        xlPatternChecker = 9,
        xlPatternSemiGray75 = 10,
        xlPatternLightHorizontal = 11,
        xlPatternLightVertical = 12,
        xlPatternLightDown = 13,
        xlPatternLightUp = 14,
        xlPatternGrid = 15,
        xlPatternCrissCross = 16
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1
    }

    public enum XlRowCol
    {
        xlRows = 1,
        xlColumns = 2
    }

    public enum XlTableStyleElementType
    {
        xlLastColumn = 4
    }

    public enum XlAutoFilterOperator
    {
        xlAnd = 1,
        xlOr = 2,
        xlFilterValues = 7
    }

    public enum XlAxisType
    {
        xlCategory = 1,
        xlValue = 2
    }

    public enum XlAxisGroup
    {
        xlPrimary = 1
    }

    public enum XlTickMark
    {
        xlTickMarkNone = -4142
    }

    public enum XlPageOrientation
    {
        xlPortrait = 1,
        xlLandscape = 2
    }

    public enum XlPaperSize
    {
        xlPaperLetter = 1,
        xlPaperTabloid = 3,
        xlPaperLegal = 5,
        xlPaperExecutive = 7,
        xlPaperA3 = 8,
        xlPaperA4 = 9,
        xlPaperB4 = 12,
        xlPaperB5 = 13,
        xlPaperEnvelope10 = 20,
        xlPaperEnvelope11 = 21,
        xlPaperDsheet = 25,
        xlPaperEnvelopeMonarch = 37
    }

    /// <summary>
    /// Only three chart types here. Excel's enum has all those of the Core XlChartType.
    /// </summary>
    public enum XlChartType
    {
        xlLine = 4,
        xlPie = 5,
        xlColumnClustered = 51
    }

    public enum XlLegendPosition
    {
        xlLegendPositionRight = -4152
    }

    public enum XlPivotTableSourceType
    {
        xlDatabase = 1
    }

    public enum XlPivotFieldOrientation
    {
        xlHidden = 0,
        xlRowField = 1,
        xlColumnField = 2,
        xlPageField = 3,
        xlDataField = 4
    }

    public enum XlConsolidationFunction
    {
        xlSum = -4157
    }
}
