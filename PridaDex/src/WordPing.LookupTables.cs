/*
 * Provides lazily built static lookup tables that translate between Word or Office values and the
 * names and indexes used by the rest of WordPing, plus a lazily started Word application. Each
 * table property checks its backing field for null on get, fills it once either inline or through
 * an Initialize method, and returns that same dictionary on every later get. The tables map
 * WordArt format signatures to preset indexes, indexes to enclosing symbols, shape names to
 * MsoAutoShapeType values, field types to category names, margin preset names to point values, and
 * style set names to nested string dictionaries. All tables are static and shared by every
 * WordPing, while WordApp belongs to each instance.
 */
using System;
using System.Collections.Generic;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Core;
using Wdg = Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using Point = System.Drawing.Point;

using System.Drawing;
using Word = Microsoft.Office.Interop.Word;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        /// <summary>
        /// Maps a '|'-separated string of WordArt fill, shadow, line and reflection settings to a
        /// preset index from 0 through 29. Matching is exact string equality, so a key built
        /// elsewhere must reproduce every token exactly, including the leading '|', the literal
        /// 'null' placeholders and the number text.
        /// </summary>
        public static Dictionary<string, int> WordArtTypes
        {
            get
            {
                // The table is built on the first get while the field is null, whether at startup
                // or after the setter stores null; later gets skip this block, so callers see the
                // same dictionary and any entries they add or remove.
                if (m_WordArtTypes == null)
                {
                    // The field is assigned before the entries are added, and Add throws
                    // ArgumentException on a repeated key, so a new signature equal to an existing
                    // one aborts the build and leaves the field holding a partly filled
                    // dictionary.
                    m_WordArtTypes = new Dictionary<string, int>();
                    // Values run from 0 in list order, one per line, so each preset's index equals
                    // its position here and a new entry takes the next free number.
                    m_WordArtTypes.Add("|msoFillSolid|0|14938612|wdThemeColorBackground2|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|3.25|0|0|0.6|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|1|0|msoLineSingle|9913861|0|0|0|1|msoReflectionTypeNone", 0);
                    m_WordArtTypes.Add("|msoFillMixed|1|16777215|null|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|2.008|0|0|0.5|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|1.417|0|msoLineSingle|3554007|0|0|0|1|msoReflectionTypeNone", 1);
                    m_WordArtTypes.Add("|msoFillSolid|0|16777215|wdNotThemeColor|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|5|0|0|0.3|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|1.45|0|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 2);
                    m_WordArtTypes.Add("|msoFillSolid|0|16777215|wdNotThemeColor|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|3|0|0|0.7|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|0.8|0|msoLineSingle|12419407|0|0|0|1|msoReflectionTypeNone", 3);
                    m_WordArtTypes.Add("|msoFillSolid|0|5880731|wdThemeColorAccent3|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|3.937|0|0|0.65|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|1.5|0|msoLineSingle|16711422|0|0|0|1|msoReflectionTypeNone", 4);
                    m_WordArtTypes.Add("|msoFillSolid|0.943|16742400|wdThemeColorAccent1|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|1.969|1574656|0|0.4|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|1.417|0|msoLineSingle|16232082|0|0|0|1|msoReflectionTypeNone", 5);
                    m_WordArtTypes.Add("|msoFillSolid|0|16645887|wdThemeColorAccent6|null|null|null|null|null|4.181|0.7|msoColorTypeScheme|36863|wdThemeColorAccent6|-1|0|0|0|0|msoShadowStyleInnerShadow|0|0|msoFalse|0|0|0|0|msoLineSolid|1|0|msoLineSingle|3049191|0|0|0|1|msoReflectionTypeNone", 6);
                    m_WordArtTypes.Add("|msoFillSolid|0.05|16645114|wdThemeColorAccent1|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|4.008|0|0|0.4|msoShadowStyleInnerShadow|0|0|msoFalse|0|0|0|0|msoLineSolid|1.063|0.935|msoLineSingle|1970438|0|0|0|1|msoReflectionTypeNone", 7);
                    m_WordArtTypes.Add("|msoFillSolid|0|16776444|wdThemeColorAccent1|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|8|15695134|0|0.26|msoShadowStyleInnerShadow|0|0|msoFalse|0|0|0|0|msoLineSolid|0.071|0.45|msoLineSingle|15695134|0|0|0|1|msoReflectionTypeNone", 8);
                    m_WordArtTypes.Add("|msoFillSolid|0.5|2682028|wdThemeColorAccent3|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|4|8224125|0|0.27|msoShadowStyleInnerShadow|0|0|msoFalse|0|0|0|0|msoLineSolid|2.3|0|msoLineSingle|16120311|0|0|0|1|msoReflectionTypeNone", 9);
                    // Tokens such as -2.147484E+09 are kept in the scientific notation written
                    // here, so a signature built from the same value in another format, for
                    // example -2147484000, does not match.
                    m_WordArtTypes.Add("|msoFillSolid|0|16777215|wdNotThemeColor|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|3.25|0|0|0.6|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|2.484|-2.147484E+09|msoLineSingle|8405002|0|0|0|1|msoReflectionTypeNone", 10);
                    m_WordArtTypes.Add("|msoFillSolid|0|15200511|wdThemeColorAccent6|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|4|0|0|0.67|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|2.484|-2.147484E+09|msoLineSingle|26609|0|0|0|1|msoReflectionTypeNone", 11);
                    // Gradient entries fill the tokens that solid entries leave as 'null' with
                    // gradient settings such as the gradient color type and msoGradientHorizontal.
                    m_WordArtTypes.Add("|msoFillGradient|0|16777215|null|90|msoGradientColorMixed|0.5|msoGradientHorizontal|3|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|0|0|0|0|msoShadowStyleInnerShadow|0|0|msoFalse|0|0|0|0|msoLineSolid|0.83|0|msoLineSingle|8224125|0|0|0|1|msoReflectionTypeNone", 12);
                    m_WordArtTypes.Add("|msoFillGradient|0|16372670|null|90|msoGradientColorMixed|0.5|msoGradientHorizontal|3|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|0|0|0|0|msoShadowStyleInnerShadow|0|0|msoFalse|0|0|0|0|msoLineSolid|0.83|0|msoLineSingle|12089669|0|0|0|1|msoReflectionTypeNone", 13);
                    m_WordArtTypes.Add("|msoFillGradient|0|15987707|null|90|msoGradientTwoColors|0.5|msoGradientHorizontal|1|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|3|0|0|0.65|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|1.929|0|msoLineThinThin|2698960|0|0|0|1|msoReflectionTypeNone", 14);
                    m_WordArtTypes.Add("|msoFillGradient|0|15571299|null|90|msoGradientOneColor|0.5|msoGradientHorizontal|1|3.583|0.65|msoColorTypeScheme|16743181|wdThemeColorAccent1|-1|0|0|0|0|msoShadowStyleInnerShadow|0|0|msoFalse|0|0|0|0|msoLineSolid|0.9|0|msoLineSingle|16381684|0|0|0|1|msoReflectionTypeNone", 15);
                    m_WordArtTypes.Add("|msoFillGradient|0|17061|null|90|msoGradientTwoColors|0.5|msoGradientHorizontal|1|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|5.5|0|0|0.35|msoShadowStyleInnerShadow|0|0|msoFalse|0|0|0|0|msoLineSolid|0.15|-2.147484E+09|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 16);
                    m_WordArtTypes.Add("|msoFillGradient|0|5263440|null|90|msoGradientColorMixed|0.5|msoGradientHorizontal|1|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|4|0|msoShadow34|0|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|1.4|0|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 17);
                    m_WordArtTypes.Add("|msoFillGradient|0|16757124|null|90|msoGradientOneColor|0.5|msoGradientHorizontal|1|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|4.331|0|msoShadow37|0.67|msoShadowStyleOuterShadow|1|0|msoFalse|0|0|0|0|msoLineSolid|1.4|0|msoLineSingle|16645372|0|0|0|1|msoReflectionTypeNone", 18);
                    m_WordArtTypes.Add("|msoFillGradient|0|6493496|null|90|msoGradientColorMixed|0.5|msoGradientHorizontal|1|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|0|0|0|0|msoShadowStyleInnerShadow|0|0|msoFalse|0|0|0|0|msoLineSolid|0.709|0|msoLineSingle|8012636|1|0.079|45|0.72|msoReflectionTypeNone", 19);
                    m_WordArtTypes.Add("|msoFillSolid|0|16316664|wdNotThemeColor|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|2|0|msoShadow34|0.57|msoShadowStyleOuterShadow|1|0|msoTriStateMixed|0|0|0|0|msoLineSolid|0.9|-2.147484E+09|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 20);
                    m_WordArtTypes.Add("|msoFillSolid|0|8355711|wdThemeColorBackground1|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|0|0|0|0|msoShadowStyleInnerShadow|0|4.5|msoTriStateMixed|0|0|0|0|msoLineSolid|4|-2.147484E+09|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 21);
                    m_WordArtTypes.Add("|msoFillGradient|0|7961596|null|90|msoGradientTwoColors|0.5|msoGradientHorizontal|1|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|4|0|0|0.62|msoShadowStyleOuterShadow|1|2|msoTriStateMixed|0|0|0|0|msoLineSolid|0.9|-2.147484E+09|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 22);
                    m_WordArtTypes.Add("|msoFillSolid|0|5880731|wdThemeColorAccent3|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|0|0|0|0|msoShadowStyleInnerShadow|0|2.5|msoTriStateMixed|0|0|0|0|msoLineSolid|0|-2.147484E+09|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 23);
                    m_WordArtTypes.Add("|msoFillSolid|0|12419407|wdThemeColorAccent1|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|1.55|13533247|0|0.4|msoShadowStyleOuterShadow|1|0|msoTriStateMixed|0|0|0|0|msoLineSolid|0|-2.147484E+09|msoLineSingle|16777215|0.787|0.039|48|0.45|msoReflectionTypeNone", 24);
                    m_WordArtTypes.Add("|msoFillSolid|0|15983027|wdThemeColorAccent5|null|null|null|null|null|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|0|0|0|0|msoShadowStyleInnerShadow|0|0|msoTriStateMixed|0|0|0|0|msoLineSolid|0|-2.147484E+09|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 25);
                    m_WordArtTypes.Add("|msoFillGradient|0|6333183|null|90|msoGradientColorMixed|0.5|msoGradientHorizontal|3|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|6.299|0|0|0.7|msoShadowStyleOuterShadow|1|0|msoTriStateMixed|0|0|0|0|msoLineSolid|0.9|-2.147484E+09|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 26);
                    m_WordArtTypes.Add("|msoFillGradient|0|2962144|null|90|msoGradientOneColor|0.5|msoGradientHorizontal|1|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|6|0|msoShadow37|0.35|msoShadowStyleOuterShadow|1|0|msoTriStateMixed|0|0|0|0|msoLineSolid|0.9|-2.147484E+09|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 27);
                    m_WordArtTypes.Add("|msoFillGradient|0|13801904|null|90|msoGradientColorMixed|0.5|msoGradientHorizontal|3|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|6.929|13990559|0|0.55|msoShadowStyleOuterShadow|1|0|msoTriStateMixed|0|0|0|0|msoLineSolid|0|-2.147484E+09|msoLineSingle|16777215|0|0|0|1|msoReflectionTypeNone", 28);
                    m_WordArtTypes.Add("|msoFillGradient|0|13210482|null|90|msoGradientColorMixed|0.5|msoGradientHorizontal|1|0|0|msoColorTypeRGB|0|wdNotThemeColor|-1|0|0|0|0|msoShadowStyleInnerShadow|0|0|msoTriStateMixed|0|0|0|0|msoLineSolid|0|-2.147484E+09|msoLineSingle|16777215|1|0.394|50|0.5|msoReflectionTypeNone", 29);
                }
                // Returns the shared instance itself, not a copy.
                return m_WordArtTypes;
            }
            set
            {
                // Storing null makes the next get rebuild the default table; storing another
                // dictionary replaces the defaults for every WordPing.
                m_WordArtTypes = value;
            }
        }

        /// <summary>
        /// Maps an index from 0 to 3 to the single character used as an enclosure: circle, square,
        /// triangle, diamond. There is no setter, so the defaults change only through the returned
        /// dictionary, and an index outside 0 to 3 makes the indexer throw KeyNotFoundException.
        /// </summary>
        public static Dictionary<int, string> EncloseTypes
        {
            get
            {
                if (m_EncloseTypes == null)
                {
                    m_EncloseTypes = new Dictionary<int, string>();
                    m_EncloseTypes.Add(0, "○");
                    m_EncloseTypes.Add(1, "□");
                    m_EncloseTypes.Add(2, "△");
                    m_EncloseTypes.Add(3, "◇");
                }
                return m_EncloseTypes;
            }
        }

        /// <summary>
        /// Maps a dotted shape name to the Office auto shape type for that name. Every key but the
        /// last carries the 流程图 prefix and maps to a msoShapeFlowchart value; the final key, under
        /// the 线条 prefix, maps to msoShapeMixed instead.
        /// </summary>
        public static Dictionary<string, MsoAutoShapeType> FlowChartTypes
        {
            get
            {
                // Same lazy rules as WordArtTypes: the table is rebuilt only when the field is
                // null, including after the setter stores null.
                if (m_FlowChartTypes == null)
                {
                    m_FlowChartTypes = new Dictionary<string, MsoAutoShapeType>();
                    m_FlowChartTypes.Add("流程图.过程", MsoAutoShapeType.msoShapeFlowchartProcess);
                    m_FlowChartTypes.Add("流程图.其他过程", MsoAutoShapeType.msoShapeFlowchartAlternateProcess);
                    m_FlowChartTypes.Add("流程图.决策", MsoAutoShapeType.msoShapeFlowchartDecision);
                    m_FlowChartTypes.Add("流程图.数据", MsoAutoShapeType.msoShapeFlowchartData);
                    m_FlowChartTypes.Add("流程图.预定义过程", MsoAutoShapeType.msoShapeFlowchartPredefinedProcess);
                    m_FlowChartTypes.Add("流程图.内部贮存", MsoAutoShapeType.msoShapeFlowchartInternalStorage);
                    m_FlowChartTypes.Add("流程图.文档", MsoAutoShapeType.msoShapeFlowchartDocument);
                    m_FlowChartTypes.Add("流程图.多文档", MsoAutoShapeType.msoShapeFlowchartMultidocument);
                    m_FlowChartTypes.Add("流程图.终止", MsoAutoShapeType.msoShapeFlowchartTerminator);
                    m_FlowChartTypes.Add("流程图.准备", MsoAutoShapeType.msoShapeFlowchartPreparation);
                    m_FlowChartTypes.Add("流程图.手动输入", MsoAutoShapeType.msoShapeFlowchartManualInput);
                    m_FlowChartTypes.Add("流程图.手动操作", MsoAutoShapeType.msoShapeFlowchartManualOperation);
                    m_FlowChartTypes.Add("流程图.联系", MsoAutoShapeType.msoShapeFlowchartConnector);
                    m_FlowChartTypes.Add("流程图.离页连接符", MsoAutoShapeType.msoShapeFlowchartOffpageConnector);
                    m_FlowChartTypes.Add("流程图.资料卡", MsoAutoShapeType.msoShapeFlowchartCard);
                    m_FlowChartTypes.Add("流程图.资料带", MsoAutoShapeType.msoShapeFlowchartPunchedTape);
                    m_FlowChartTypes.Add("流程图.汇总连接", MsoAutoShapeType.msoShapeFlowchartSummingJunction);
                    m_FlowChartTypes.Add("流程图.或者", MsoAutoShapeType.msoShapeFlowchartOr);
                    m_FlowChartTypes.Add("流程图.对照", MsoAutoShapeType.msoShapeFlowchartCollate);
                    m_FlowChartTypes.Add("流程图.排序", MsoAutoShapeType.msoShapeFlowchartSort);
                    m_FlowChartTypes.Add("流程图.摘录", MsoAutoShapeType.msoShapeFlowchartExtract);
                    m_FlowChartTypes.Add("流程图.合并", MsoAutoShapeType.msoShapeFlowchartMerge);
                    m_FlowChartTypes.Add("流程图.库存数据", MsoAutoShapeType.msoShapeFlowchartStoredData);
                    m_FlowChartTypes.Add("流程图.延期", MsoAutoShapeType.msoShapeFlowchartDelay);
                    m_FlowChartTypes.Add("流程图.磁带", MsoAutoShapeType.msoShapeFlowchartSequentialAccessStorage);
                    m_FlowChartTypes.Add("流程图.磁盘", MsoAutoShapeType.msoShapeFlowchartMagneticDisk);
                    m_FlowChartTypes.Add("流程图.磁鼓", MsoAutoShapeType.msoShapeFlowchartDirectAccessStorage);
                    m_FlowChartTypes.Add("流程图.显示", MsoAutoShapeType.msoShapeFlowchartDisplay);
                    m_FlowChartTypes.Add("线条.箭头", MsoAutoShapeType.msoShapeMixed);
                }
                return m_FlowChartTypes;
            }
            set
            {
                m_FlowChartTypes = value;
            }
        }

        /// <summary>
        /// Groups each listed WdFieldType under a category name, with many types sharing one name.
        /// A field type absent from InitializeFieldCategory has no entry: the indexer throws
        /// KeyNotFoundException for it, while TryGetValue returns false.
        /// </summary>
        public static Dictionary<WdFieldType, string> FieldCategory
        {
            get
            {
                if (m_FieldCategory == null)
                {
                    // The getter depends on the Initialize method assigning the field; if it left
                    // the field null, every get would call it again and return null.
                    InitializeFieldCategory();
                }
                return m_FieldCategory;
            }
        }

        /// <summary>
        /// Each list holds strings, so equality with a document's margins holds only when those
        /// margins are formatted the same way under the same culture, and two lists must be
        /// compared item by item since List&lt;string&gt; equality is by reference.
        /// </summary>
        public static Dictionary<string, List<string>> PageMarginTypes
        {
            get
            {
                if (m_PageMarginTypes == null)
                {
                    InitializeMarginTypes();
                }
                return m_PageMarginTypes;
            }
        }

        /// <summary>
        /// Built on first get by InitializeDocStyleTypes; with no setter, the field changes only
        /// inside the class.
        /// </summary>
        public static Dictionary<string, Dictionary<string, string>> DocStyleSets
        {
            get
            {
                if (m_DocStyleSets == null)
                {
                    InitializeDocStyleTypes();
                }
                return m_DocStyleSets;
            }
        }

        /// <summary>
        /// Word instance for this WordPing: the first get starts Word through COM and later gets
        /// reuse it. The setter lets a caller hand in an already running Application; storing null
        /// makes the next get start another one, and nothing here closes the earlier instance.
        /// </summary>
        public Microsoft.Office.Interop.Word.Application WordApp
        {
            get
            {
                if (m_WordApp == null)
                {
                    // The word processor is started through the interop class, which COM activates
                    // on Windows (a ProgID lookup is not available under Mono).
                    dynamic oWordApp = new Microsoft.Office.Interop.Word.Application();
                    // Keeps Word's window hidden so automated calls run without showing the
                    // application.
                    oWordApp.Visible = false;
                    // wdAlertsNone stops Word from raising message boxes that would otherwise wait
                    // for a user's click in the middle of automated calls.
                    oWordApp.DisplayAlerts = Word.WdAlertLevel.wdAlertsNone;
                    // The property sets above are late bound through dynamic; this assignment
                    // converts the value back to the interop Application type.
                    m_WordApp = oWordApp;
                }
                return m_WordApp;
            }
            set
            {
                m_WordApp = value;
            }
        }

        /// <summary>
        /// The collection initializer calls Add for each pair, so a repeated WdFieldType throws
        /// ArgumentException; the field is assigned only after every pair is added, so such a
        /// failure leaves it null. Several types share one category, for example wdFieldPage,
        /// wdFieldSection and wdFieldSequence all map to 编号.
        /// </summary>
        private static void InitializeFieldCategory()
        {
            m_FieldCategory = new Dictionary<WdFieldType, string>()
            {
                { WdFieldType.wdFieldAdvance, "等式和公式" },
                { WdFieldType.wdFieldAsk, "邮件合并" },
                { WdFieldType.wdFieldAuthor, "文档信息" },
                { WdFieldType.wdFieldAutoNum, "编号" },
                { WdFieldType.wdFieldAutoNumLegal, "编号" },
                { WdFieldType.wdFieldAutoNumOutline, "编号" },
                { WdFieldType.wdFieldAutoText, "链接和引用" },
                { WdFieldType.wdFieldAutoTextList, "链接和引用" },
                { WdFieldType.wdFieldBarCode, "编号" },
                { WdFieldType.wdFieldComments, "文档信息" },
                { WdFieldType.wdFieldCompare, "邮件合并" },
                { WdFieldType.wdFieldCreateDate, "日期和时间" },
                { WdFieldType.wdFieldDatabase, "邮件合并" },
                { WdFieldType.wdFieldDate, "日期和时间" },
                { WdFieldType.wdFieldDocProperty, "文档信息" },
                { WdFieldType.wdFieldDocVariable, "文档自动化" },
                { WdFieldType.wdFieldEditTime, "日期和时间" },
                { WdFieldType.wdFieldExpression, "等式和公式" },
                { WdFieldType.wdFieldFileName, "文档信息" },
                { WdFieldType.wdFieldFileSize, "文档信息" },
                { WdFieldType.wdFieldFillIn, "邮件合并" },
                { WdFieldType.wdFieldGoToButton, "文档自动化" },
                { WdFieldType.wdFieldGreetingLine, "邮件合并" },
                { WdFieldType.wdFieldHyperlink, "链接和引用" },
                { WdFieldType.wdFieldIf, "邮件合并" },
                { WdFieldType.wdFieldIncludePicture, "链接和引用" },
                { WdFieldType.wdFieldIncludeText, "链接和引用" },
                { WdFieldType.wdFieldIndex, "目录和索引" },
                { WdFieldType.wdFieldInfo, "文档信息" },
                { WdFieldType.wdFieldKeyWord, "文档信息" },
                { WdFieldType.wdFieldLastSavedBy, "文档信息" },
                { WdFieldType.wdFieldLink, "链接和引用" },
                { WdFieldType.wdFieldListNum, "编号" },
                { WdFieldType.wdFieldMacroButton, "文档自动化" },
                { WdFieldType.wdFieldMergeField, "邮件合并" },
                { WdFieldType.wdFieldMergeRec, "邮件合并" },
                { WdFieldType.wdFieldMergeSeq, "邮件合并" },
                { WdFieldType.wdFieldNext, "邮件合并" },
                { WdFieldType.wdFieldNoteRef, "链接和引用" },
                { WdFieldType.wdFieldNumPages, "文档信息" },
                { WdFieldType.wdFieldNumWords, "文档信息" },
                { WdFieldType.wdFieldPage, "编号" },
                { WdFieldType.wdFieldPageRef, "链接和引用" },
                { WdFieldType.wdFieldPrint, "文档自动化" },
                { WdFieldType.wdFieldPrintDate, "日期和时间" },
                { WdFieldType.wdFieldQuote, "链接和引用" },
                { WdFieldType.wdFieldRef, "链接和引用" },
                { WdFieldType.wdFieldRefDoc, "目录和索引" },
                { WdFieldType.wdFieldRevisionNum, "编号" },
                { WdFieldType.wdFieldSection, "编号" },
                { WdFieldType.wdFieldSectionPages, "编号" },
                { WdFieldType.wdFieldSequence, "编号" },
                { WdFieldType.wdFieldSet, "邮件合并" },
                { WdFieldType.wdFieldStyleRef, "链接和引用" },
                { WdFieldType.wdFieldSubject, "文档信息" },
                { WdFieldType.wdFieldSymbol, "等式和公式" },
                { WdFieldType.wdFieldTemplate, "目录和索引" },
                { WdFieldType.wdFieldTime, "日期和时间" },
                { WdFieldType.wdFieldTitle, "文档信息" },
                { WdFieldType.wdFieldTOA, "目录和索引" },
                { WdFieldType.wdFieldTOC, "目录和索引" },
                { WdFieldType.wdFieldUserAddress, "用户信息" },
                { WdFieldType.wdFieldUserInitials, "用户信息" },
                { WdFieldType.wdFieldUserName, "用户信息" },
            };
        }

        /// <summary>
        /// Word's margin presets by name, each as left, right, top and bottom in points, written
        /// "F2" as CompareMarginType compares them.
        /// </summary>
        private static void InitializeMarginTypes()
        {
            // Formats with the current culture, so Margins(90, 72, 72, 72) yields "90.00",
            // "72.00", "72.00", "72.00" where '.' is the decimal separator and "90,00" first where
            // it is ','.
            List<string> Margins(float left, float right, float top, float bottom)
            {
                return new List<string> { left.ToString("F2"), right.ToString("F2"), top.ToString("F2"), bottom.ToString("F2") };
            }
            // At 72 points per inch, 90 is 1.25 inches, 54 is 0.75, 36 is 0.5 and 144 is 2. 普通 and
            // Office 2003 默认值 hold identical lists, so a search from margin values back to a name
            // matches both and returns whichever it meets first.
            m_PageMarginTypes = new Dictionary<string, List<string>>()
            {
                { "普通", Margins(90, 90, 72, 72) },
                { "窄", Margins(36, 36, 36, 36) },
                { "适中", Margins(54, 54, 72, 72) },
                { "宽", Margins(144, 144, 72, 72) },
                { "镜像", Margins(90, 72, 72, 72) },
                { "Office 2003 默认值", Margins(90, 90, 72, 72) },
            };
        }
    }
}
