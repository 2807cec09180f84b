// Stand-in for Word's object model (Microsoft.Office.Interop.Word): its enums, with the members the
// grading code and its answer keys use and Word's numeric values.
namespace Microsoft.Office.Interop.Word
{
    /// <summary>
    /// Each enum here lists only some of Word's members, at Word's values. Any other value can
    /// still be cast to these types, but it has no name here.
    /// </summary>
    public enum WdAlertLevel { wdAlertsAll = -1, wdAlertsMessageBox = -2, wdAlertsNone = 0 }
    public enum WdAnimation { wdAnimationNone = 0 }
    public enum WdAutoFitBehavior { wdAutoFitFixed = 0, wdAutoFitContent = 1, wdAutoFitWindow = 2 }
    public enum WdBorderType
    {
        wdBorderTop = -1, wdBorderLeft = -2, wdBorderBottom = -3, wdBorderRight = -4, wdBorderHorizontal = -5,
        wdBorderVertical = -6, wdBorderDiagonalDown = -7, wdBorderDiagonalUp = -8
    }
    public enum WdCellVerticalAlignment { wdCellAlignVerticalTop = 0, wdCellAlignVerticalCenter = 1, wdCellAlignVerticalBottom = 3 }
    public enum WdColor { wdColorAutomatic = -16777216, wdColorBlack = 0, wdColorRed = 255, wdColorWhite = 16777215 }
    public enum WdColorIndex
    {
        wdAuto = 0, wdBlack = 1, wdBlue = 2, wdTurquoise = 3, wdBrightGreen = 4, wdPink = 5, wdRed = 6, wdYellow = 7,
        wdWhite = 8, wdDarkBlue = 9, wdTeal = 10, wdGreen = 11, wdViolet = 12, wdDarkRed = 13, wdDarkYellow = 14,
        wdGray50 = 15, wdGray25 = 16
    }
    public enum WdContentControlType
    {
        wdContentControlRichText = 0, wdContentControlText = 1, wdContentControlPicture = 2, wdContentControlComboBox = 3,
        wdContentControlDropdownList = 4, wdContentControlBuildingBlockGallery = 5, wdContentControlDate = 6
    }
    public enum WdDropPosition { wdDropNone = 0, wdDropNormal = 1, wdDropMargin = 2 }
    public enum WdEmphasisMark { wdEmphasisMarkNone = 0, wdEmphasisMarkOverSolidCircle = 1, wdEmphasisMarkOverComma = 2, wdEmphasisMarkOverWhiteCircle = 3, wdEmphasisMarkUnderSolidCircle = 4 }
    public enum WdEncloseStyle { wdEncloseStyleNone = 0, wdEncloseStyleSmall = 1, wdEncloseStyleLarge = 2 }
    public enum WdEnclosureType { wdEnclosureCircle = 0, wdEnclosureSquare = 1, wdEnclosureTriangle = 2, wdEnclosureDiamond = 3 }
    public enum WdEndnoteLocation { wdEndOfSection = 0, wdEndOfDocument = 1 }
    public enum WdFieldType
    {
        wdFieldEmpty = -1, wdFieldRef = 3, wdFieldSet = 6, wdFieldIf = 7, wdFieldIndex = 8, wdFieldStyleRef = 10,
        wdFieldRefDoc = 11, wdFieldSequence = 12, wdFieldTOC = 13, wdFieldInfo = 14, wdFieldTitle = 15, wdFieldSubject = 16,
        wdFieldAuthor = 17, wdFieldKeyWord = 18, wdFieldComments = 19, wdFieldLastSavedBy = 20, wdFieldCreateDate = 21,
        wdFieldPrintDate = 23, wdFieldRevisionNum = 24, wdFieldEditTime = 25, wdFieldNumPages = 26, wdFieldNumWords = 27,
        wdFieldFileName = 29, wdFieldTemplate = 30, wdFieldDate = 31, wdFieldTime = 32, wdFieldPage = 33,
        wdFieldExpression = 34, wdFieldQuote = 35, wdFieldPageRef = 37, wdFieldAsk = 38, wdFieldFillIn = 39, wdFieldNext = 41,
        wdFieldMergeRec = 44, wdFieldPrint = 48, wdFieldGoToButton = 50, wdFieldMacroButton = 51, wdFieldAutoNumOutline = 52,
        wdFieldAutoNumLegal = 53, wdFieldAutoNum = 54, wdFieldLink = 56, wdFieldSymbol = 57, wdFieldMergeField = 59,
        wdFieldUserName = 60, wdFieldUserInitials = 61, wdFieldUserAddress = 62, wdFieldBarCode = 63, wdFieldDocVariable = 64,
        wdFieldSection = 65, wdFieldSectionPages = 66, wdFieldIncludePicture = 67, wdFieldIncludeText = 68,
        wdFieldFileSize = 69, wdFieldNoteRef = 72, wdFieldTOA = 73, wdFieldMergeSeq = 75, wdFieldDatabase = 78,
        wdFieldAutoText = 79, wdFieldCompare = 80, wdFieldAdvance = 84, wdFieldDocProperty = 85, wdFieldHyperlink = 88,
        wdFieldAutoTextList = 89, wdFieldListNum = 90, wdFieldGreetingLine = 94
    }
    public enum WdFootnoteLocation { wdBottomOfPage = 0, wdBeneathText = 1 }
    public enum WdGoToDirection { wdGoToFirst = 1, wdGoToAbsolute = 1, wdGoToNext = 2, wdGoToRelative = 2, wdGoToPrevious = 3, wdGoToLast = -1 }
    public enum WdGoToItem { wdGoToSection = 0, wdGoToPage = 1, wdGoToTable = 2, wdGoToLine = 3, wdGoToPercent = 12 }
    public enum WdGutterStyle { wdGutterPosLeft = 0, wdGutterPosTop = 1, wdGutterPosRight = 2 }
    public enum WdHeaderFooterIndex { wdHeaderFooterPrimary = 1, wdHeaderFooterFirstPage = 2, wdHeaderFooterEvenPages = 3 }
    public enum WdInformation { wdActiveEndPageNumber = 3, wdFirstCharacterLineNumber = 10 }
    public enum WdInlineShapeType
    {
        wdInlineShapeEmbeddedOLEObject = 1, wdInlineShapeLinkedOLEObject = 2, wdInlineShapePicture = 3,
        wdInlineShapeLinkedPicture = 4, wdInlineShapeChart = 12, wdInlineShapeSmartArt = 15
    }
    public enum WdLineSpacing { wdLineSpaceSingle = 0, wdLineSpace1pt5 = 1, wdLineSpaceDouble = 2, wdLineSpaceAtLeast = 3, wdLineSpaceExactly = 4, wdLineSpaceMultiple = 5 }
    public enum WdLineStyle { wdLineStyleNone = 0, wdLineStyleSingle = 1, wdLineStyleDot = 2, wdLineStyleDashSmallGap = 3, wdLineStyleDashLargeGap = 4, wdLineStyleDashDot = 5, wdLineStyleDashDotDot = 6, wdLineStyleDouble = 7 }
    public enum WdLineWidth
    {
        wdLineWidth025pt = 2, wdLineWidth050pt = 4, wdLineWidth075pt = 6, wdLineWidth100pt = 8, wdLineWidth150pt = 12,
        wdLineWidth225pt = 18, wdLineWidth300pt = 24, wdLineWidth450pt = 36, wdLineWidth600pt = 48
    }
    public enum WdListType
    {
        wdListNoNumbering = 0, wdListListNumOnly = 1, wdListBullet = 2, wdListSimpleNumbering = 3, wdListOutlineNumbering = 4,
        wdListMixedNumbering = 5, wdListPictureBullet = 6
    }
    public enum WdNumberingRule { wdRestartContinuous = 0, wdRestartSection = 1, wdRestartPage = 2 }
    public enum WdNoteNumberStyle { wdNoteNumberStyleArabic = 0, wdNoteNumberStyleUppercaseRoman = 1, wdNoteNumberStyleLowercaseRoman = 2, wdNoteNumberStyleUppercaseLetter = 3, wdNoteNumberStyleLowercaseLetter = 4 }
    public enum WdOrientation { wdOrientPortrait = 0, wdOrientLandscape = 1 }
    public enum WdOutlineLevel
    {
        wdOutlineLevel1 = 1, wdOutlineLevel2 = 2, wdOutlineLevel3 = 3, wdOutlineLevel4 = 4, wdOutlineLevel5 = 5,
        wdOutlineLevel6 = 6, wdOutlineLevel7 = 7, wdOutlineLevel8 = 8, wdOutlineLevel9 = 9, wdOutlineLevelBodyText = 10
    }
    public enum WdPageNumberStyle { wdPageNumberStyleArabic = 0, wdPageNumberStyleUppercaseRoman = 1, wdPageNumberStyleLowercaseRoman = 2, wdPageNumberStyleUppercaseLetter = 3, wdPageNumberStyleLowercaseLetter = 4 }
    public enum WdPageNumberAlignment { wdAlignPageNumberLeft = 0, wdAlignPageNumberCenter = 1, wdAlignPageNumberRight = 2 }
    public enum WdPaperSize
    {
        wdPaperLetter = 2, wdPaperLegal = 4, wdPaperExecutive = 5, wdPaperA3 = 6, wdPaperA4 = 7, wdPaperB5 = 11,
        wdPaperTabloid = 23, wdPaperEnvelope10 = 25, wdPaperEnvelopeMonarch = 39, wdPaperCustom = 41
    }
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0, wdAlignParagraphCenter = 1, wdAlignParagraphRight = 2, wdAlignParagraphJustify = 3, wdAlignParagraphDistribute = 4 }
    public enum WdRowAlignment { wdAlignRowLeft = 0, wdAlignRowCenter = 1, wdAlignRowRight = 2 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1, wdPromptToSaveChanges = -2 }
    public enum WdSeekView
    {
        wdSeekMainDocument = 0, wdSeekPrimaryHeader = 1, wdSeekFirstPageHeader = 2, wdSeekEvenPagesHeader = 3,
        wdSeekPrimaryFooter = 4, wdSeekFirstPageFooter = 5, wdSeekEvenPagesFooter = 6, wdSeekCurrentPageHeader = 9,
        wdSeekCurrentPageFooter = 10
    }
    public enum WdStatistic { wdStatisticWords = 0, wdStatisticLines = 1, wdStatisticPages = 2, wdStatisticCharacters = 3, wdStatisticParagraphs = 4 }
    public enum WdTabLeader { wdTabLeaderSpaces = 0, wdTabLeaderDots = 1, wdTabLeaderDashes = 2, wdTabLeaderLines = 3 }
    public enum WdTextOrientation { wdTextOrientationHorizontal = 0, wdTextOrientationVerticalFarEast = 1, wdTextOrientationUpward = 2, wdTextOrientationDownward = 3 }
    public enum WdTextureIndex { wdTextureNone = 0, wdTexture10Percent = 100 }
    public enum WdThemeColorIndex { wdNotThemeColor = -1 }
    public enum WdTocFormat { wdTocTemplate = 0, wdTocClassic = 1, wdTocDistinctive = 2, wdTocFancy = 3, wdTocModern = 4, wdTocFormal = 5, wdTocSimple = 6 }
    public enum WdUnderline { wdUnderlineNone = 0, wdUnderlineSingle = 1, wdUnderlineWords = 2, wdUnderlineDouble = 3 }
    public enum WdViewType { wdNormalView = 1, wdOutlineView = 2, wdPrintView = 3 }
    public enum WdWrapType { wdWrapSquare = 0, wdWrapTight = 1, wdWrapThrough = 2, wdWrapFront = 3, wdWrapTopBottom = 4, wdWrapBehind = 5, wdWrapInline = 7 }
}
