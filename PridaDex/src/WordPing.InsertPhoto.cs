/*
 * Checks whether a Word document contains a picture that matches the attributes of an Appointer.
 * The check runs on a timestamped copy of the file, opened in the same Word application, so the
 * source document is not changed. InsertPhoto parses the attribute strings into a picture name, an
 * embed/float flag, a size, a position and a wrap style. It then finds the name in the copy's Open
 * XML and scans the inline pictures first and the floating pictures second. It returns "" on a
 * match, vApt.ErrorInfo on a mismatch, or the exception message. The rest of the partial class
 * holds lazily built lookup tables and grading state such as the summed Appointer weights.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml.XPath;
using Wellazo;
using Word = Microsoft.Office.Interop.Word;
using Office = Microsoft.Office.Core;

namespace PridaDex
{
    public partial class WordPing : IPing
    {
        /// <summary>
        ///插入图片类型 
        /// </summary>
        /// <param name="WordDocSrc"></param>
        /// <param name="vApt"></param>
        /// <param name="vExtFiles"></param>
        /// <returns></returns>
        public static string InsertPhoto(Word.Document WordDocSrc, Appointer vApt, List<string> vExtFiles)
        { 
            // Declared outside the try so the finally block can close and release the copy whether
            // the check succeeded, failed or threw.
            Word.Document wordDocTmp = null;

             //复制副本
            string strFileName = WordDocSrc.FullName.Insert(WordDocSrc.FullName.LastIndexOf('.'), "_" + DateTime.Now.Ticks.ToString());
            // strFileName inserts the current tick count before the last dot of the source path,
            // so C:\exam\test.docx becomes C:\exam\test_<ticks>.docx and each call gets its own
            // copy.
            FileInfo docfile = new System.IO.FileInfo(WordDocSrc.FullName);
            // Overwrite is true, so an existing file with the same tick-stamped name is replaced
            // rather than causing an exception.
            docfile.CopyTo(strFileName, true);
            // From here on docfile points at the copy, not the source; the finally block deletes
            // this file.
            docfile = new System.IO.FileInfo(strFileName);
            if (docfile.Exists == false)
            {
                return vApt.ErrorInfo;
            }
            try
            {
                object fileName = strFileName;
                // The copy is opened in the same Word instance that holds the source document, and
                // every optional Open argument is passed as Missing.
                wordDocTmp = WordDocSrc.Application.Documents.Open(ref fileName,
                    ref Missing, ref Missing, ref Missing, ref Missing, ref Missing,
                    ref Missing, ref Missing, ref Missing, ref Missing, ref Missing,
                    ref Missing, ref Missing, ref Missing, ref Missing, ref Missing);
                // Hands the copy's path back to the caller through vExtFiles.
                vExtFiles.Add(strFileName);

                //嵌入型或浮动型
                string sWrapType = "";
                //图片名称
                string sPhotoName = "";
                //宽
                string inlineShapeWidth = "";
                //高
                string inlineShapeHeigth = "";
                //左边缘
                string inlineShapeLeft = "";
                //上边缘
                string inlineShapeTop = "";
                //环绕方式
                string sWrapStyle = "";
                // Stays wdWrapFront when no R attribute is given or when its value is not one of
                // the codes 1 to 7.
                Word.WdWrapType wrapType = Word.WdWrapType.wdWrapFront;

                // The first character of each attribute is its case-insensitive key. For N, A and
                // R the value is the trimmed text after the first "=", so "n = pic.png" gives
                // "pic.png". With no "=", IndexOf returns -1 and the whole string becomes the
                // value. Every other key takes the raw text after its first character, so "W120"
                // gives "120". An empty attribute string makes Substring throw, which the catch
                // turns into the return value.
                for (int i = 0; i < vApt.AdditionalAttributes.Count; i++)
                {
                    string sKey = vApt.AdditionalAttributes[i].Substring(0, 1).ToUpper();
                    string sValue;
                    if (sKey == "N" || sKey == "A" || sKey == "R")
                    {
                        sValue = vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=") + 1).Trim();
                    }
                    else
                    {
                        sValue = vApt.AdditionalAttributes[i].Substring(1);
                    }
                    // Keys other than the seven listed are ignored, and a repeated key overwrites
                    // the earlier value.
                    switch (sKey.ToUpper())
                    {
                        case "N":
                            sPhotoName = sValue;
                            break;
                        case "A":
                            sWrapType = sValue;
                            break;
                        case "W":
                            inlineShapeWidth = sValue;
                            break;
                        case "H":
                            inlineShapeHeigth = sValue;
                            break;
                        case "L":
                            inlineShapeLeft = sValue;
                            break;
                        case "T":
                            inlineShapeTop = sValue;
                            break;
                        case "R":
                            sWrapStyle = sValue;
                            break;
                    }
                }

                // Maps R codes 1 to 7 onto Word wrap types, for example "2" becomes wdWrapSquare.
                // sWrapStyle stays non-empty even for an unknown code, so later checks then
                // compare against wdWrapFront.
                switch (sWrapStyle)
                {
                    case "1":
                        wrapType = Word.WdWrapType.wdWrapInline;
                        break;
                    case "2":
                        wrapType = Word.WdWrapType.wdWrapSquare;
                        break;
                    case "3":
                        wrapType = Word.WdWrapType.wdWrapTight;
                        break;
                    case "4":
                        wrapType = Word.WdWrapType.wdWrapThrough;
                        break;
                    case "5":
                        wrapType = Word.WdWrapType.wdWrapTopBottom;
                        break;
                    case "6":
                        wrapType = Word.WdWrapType.wdWrapBehind;
                        break;
                    case "7":
                        wrapType = Word.WdWrapType.wdWrapFront;
                        break;
                }

                //查找替换值否是否存在
                bool bfoundPath = false;
                // Set to "1" when, without a picture name, a picture with the wrong embed/float
                // kind is found; this leads to vApt.ErrorInfo.
                string detailType = "";
                //替换描述
                string sAltFind = "";

                // The name can appear in two uppercase forms: NAME="PIC.PNG", or DESCR= followed
                // by the copy's folder path, a backslash and the name. The form that is found
                // becomes sAltFind, the token later searched for in each shape's XML.
                if (sPhotoName != "")
                {
                    //两种文件路径
                    string strNameFile = "NAME=\"" + sPhotoName.ToUpper() + "\"";
                    string strDesFile = "DESCR=\"" + wordDocTmp.Path.ToUpper() + "\\" + sPhotoName.ToUpper() + "\"";

                    string wordOpenXml = wordDocTmp.WordOpenXML;
                    // Everything from the first "/word/footnotes.xml" onward is cut off, so a name
                    // that appears only in the footnotes part, or in parts listed after it, does
                    // not count.
                    int footnotesIndex = wordOpenXml.IndexOf("/word/footnotes.xml");
                    string newDocFootnotesXml = footnotesIndex >= 0 ? wordOpenXml.Substring(0, footnotesIndex) : wordOpenXml;
                    // NAME is tried before DESCR, so when both are present the per-shape search
                    // looks for the NAME token.
                    if (newDocFootnotesXml.ToUpper().Contains(strNameFile))
                    {
                        sAltFind = strNameFile;
                        bfoundPath = true;
                    }
                    else if (newDocFootnotesXml.ToUpper().Contains(strDesFile))
                    {
                        sAltFind = strDesFile;
                        bfoundPath = true;
                    }
                }

                // A named picture whose token does not appear in the document fails at once,
                // before any shape is inspected.
                if (sPhotoName != "" && bfoundPath == false)
                {
                    return vApt.ErrorInfo;
                }

                // Counts pictures and linked pictures across both collections. Word collections
                // are 1-based, so the loops run from 1 through Count.
                int styleShapes = 0;

                 
                for (int i = 1; i <= wordDocTmp.InlineShapes.Count; i++)
                {
                    Word.InlineShape vShp = wordDocTmp.InlineShapes[i];
                    if (vShp.Type == Word.WdInlineShapeType.wdInlineShapePicture || vShp.Type == Word.WdInlineShapeType.wdInlineShapeLinkedPicture)
                    {
                        styleShapes++;
                    }
                }

                for (int i = 1; i <= wordDocTmp.Shapes.Count; i++)
                {
                    object ix = i;
                    Word.Shape vShp = wordDocTmp.Shapes.get_Item(ref ix);
                    if (vShp.Type == Office.MsoShapeType.msoPicture || vShp.Type == Office.MsoShapeType.msoLinkedPicture)
                    {
                        styleShapes++;
                    }
                }

                // A document with no picture at all fails, whatever attributes were given.
                if (styleShapes == 0)
                {
                    return vApt.ErrorInfo;
                }

                // Reset because bfoundPath and detailType now track the shape scans instead of the
                // XML lookup.
                bfoundPath = false;
                detailType = "";

                ///查找匹配图片
                ///被替换了的匹配值
                for (int i = 1; i <= wordDocTmp.InlineShapes.Count; i++)
                {
                    // First pass over inline pictures; only a shape whose own range XML contains
                    // sAltFind is tested against the attributes.
                    Word.InlineShape vShp = wordDocTmp.InlineShapes[i];
                    if (vShp.Type == Word.WdInlineShapeType.wdInlineShapePicture || vShp.Type == Word.WdInlineShapeType.wdInlineShapeLinkedPicture)
                    {
                        // An inline candidate is skipped when A is "1" (a floating picture is
                        // required), when any R code other than 1 is given (for example "R2" maps
                        // to wdWrapSquare, not inline), or when CompareNumber rejects the height
                        // or width.
                        if (sAltFind != "" && vShp.Range.WordOpenXML.ToUpper().Contains(sAltFind))
                        {
                            if (sWrapType == "1" || (sWrapStyle != "" && wrapType != Word.WdWrapType.wdWrapInline) ||
                                (inlineShapeHeigth != "" && WordPing.CompareNumber(wordDocTmp.Application, vShp.Height, inlineShapeHeigth, null) == false) ||
                                    (inlineShapeWidth != "" && WordPing.CompareNumber(wordDocTmp.Application, vShp.Width, inlineShapeWidth, null) == false))
                            {
                                continue;
                            }
                            else
                            {
                                // Top and Left exist only on floating shapes, so the picture is
                                // converted to a Shape to read them. It is converted back to
                                // inline when they match. All of this happens in the copy only.
                                if (inlineShapeTop != "" || inlineShapeLeft != "")
                                {
                                    Word.Shape pp = vShp.ConvertToShape();
                                    if ((inlineShapeTop != "" && WordPing.CompareNumber(wordDocTmp.Application, pp.Top, inlineShapeTop, null) == false) ||
                                        (inlineShapeLeft != "" && WordPing.CompareNumber(wordDocTmp.Application, pp.Left, inlineShapeLeft, null) == false))
                                    {
                                        continue;
                                    }
                                    else
                                    {
                                        pp.ConvertToInlineShape();
                                    }
                                }
                                // The first inline picture that passes every test ends the scan;
                                // later pictures are not examined.
                                bfoundPath = true;
                                break;
                            }
                        }
                        else if (sAltFind == "" && sWrapType == "1")
                        {
                            // Without a name and with A equal to "1", finding any inline picture
                            // is an error, and the loop stops at the first one.
                            detailType = "1";
                            break;
                        }
                    }
                }

                // A named picture matched inline succeeds without scanning floating shapes.
                if (sAltFind != "" && bfoundPath)
                {
                    return "";
                }
                if (detailType == "1")
                {
                    return vApt.ErrorInfo;
                }

                // Second pass over floating pictures, reached when no inline match was found or no
                // name was given.
                for (int i = 1; i <= wordDocTmp.Shapes.Count; i++)
                {
                    object ix = i;
                    Word.Shape vShp = wordDocTmp.Shapes.get_Item(ref ix);
                    if (vShp.Type == Office.MsoShapeType.msoPicture || vShp.Type == Office.MsoShapeType.msoLinkedPicture)
                    {
                        // Size, position and wrap type are read from the original shape before it
                        // is duplicated. The duplicate is converted to inline so that its
                        // Range.WordOpenXML can be searched for the name token, as in the first
                        // pass.
                        float fHeight = vShp.Height;
                        float fWidth = vShp.Width;
                        float fTop = vShp.Top;
                        float fLeft = vShp.Left;

                        Word.WdWrapType vType = vShp.WrapFormat.Type;
                        Word.InlineShape pp = vShp.Duplicate().ConvertToInlineShape();
                        if (sAltFind != "" && pp.Range.WordOpenXML.ToUpper().Contains(sAltFind))
                        {
                            // A floating candidate is rejected when any given attribute disagrees.
                            // A "1" requires wdWrapFront, A "0" requires any other wrap type, and
                            // any other A value always rejects. An R code requires that exact wrap
                            // type. Height, width, top and left must each pass CompareNumber. For
                            // example, A "1" with wdWrapSquare makes both negated terms true, so
                            // the shape is skipped.
                            if ((sWrapType != "" &&
                                (!(sWrapType == "1" && vType == Word.WdWrapType.wdWrapFront) &&
                                (!(sWrapType == "0" && vType != Word.WdWrapType.wdWrapFront)))) ||
                                (sWrapStyle != "" && wrapType != vType) ||
                                (inlineShapeHeigth != "" && WordPing.CompareNumber(wordDocTmp.Application, fHeight, inlineShapeHeigth, null) == false) ||
                                (inlineShapeWidth != "" && WordPing.CompareNumber(wordDocTmp.Application, fWidth, inlineShapeWidth, null) == false) ||
                                (inlineShapeTop != "" && WordPing.CompareNumber(wordDocTmp.Application, fTop, inlineShapeTop, null) == false) ||
                                (inlineShapeLeft != "" && WordPing.CompareNumber(wordDocTmp.Application, fLeft, inlineShapeLeft, null) == false)
                                )
                            {
                                continue;
                            }
                            else
                            {
                                bfoundPath = true;
                                break;
                            }
                        }
                        else if (sAltFind == "" && sWrapType != "")
                        {
                            // Without a name, the same A rule runs on each floating picture. The
                            // first picture that breaks it sets detailType and stops the scan,
                            // while pictures that satisfy it move the scan on to the next one.
                            if (!(sWrapType == "1" && vType == Word.WdWrapType.wdWrapFront))
                            {
                                if (!(sWrapType == "0" && vType != Word.WdWrapType.wdWrapFront))
                                {
                                    detailType = "1";
                                    break;
                                }
                            }
                        }
                        pp = null;
                    }
                }
                // An embed/float mismatch, or a named picture with no passing candidate, is an
                // error. Otherwise the result is "", which also covers the case with no name and
                // no A mismatch, where the presence of a picture is enough.
                if (detailType == "1")
                {
                    return vApt.ErrorInfo;
                }
                else if (sAltFind != "" && bfoundPath == false)
                {
                    return vApt.ErrorInfo;
                }
                return "";
            }
            catch (System.Exception ex)
            {
                // The exception text becomes the result, so callers treat any non-empty string as
                // a failure, the same way as ErrorInfo.
                return ex.Message;
            }
            //关闭副件
            finally
            {
                if (wordDocTmp != null)
                {
                    // Marking the copy as saved and switching alerts off lets Close run without a
                    // save prompt. The RCW reference is then released so the Word document object
                    // can be freed.
                    wordDocTmp.Saved = true;
                    wordDocTmp.Application.DisplayAlerts = Word.WdAlertLevel.wdAlertsNone;
                    ((Word._Document)wordDocTmp).Close(ref Missing, ref Missing, ref Missing);
                    if (System.Runtime.InteropServices.Marshal.IsComObject(wordDocTmp)) System.Runtime.InteropServices.Marshal.ReleaseComObject(wordDocTmp);
                    wordDocTmp = null;
                    
                }

                // The copy is deleted only if DratetraWordHelper.IsFileInUse reports it as free;
                // otherwise the file is left on disk, and its path is still in vExtFiles.
                if (!DratetraWordHelper.IsFileInUse((docfile.FullName)))
                {
                    docfile.Delete();
                }
            }
        }


        #region 2014-06-05
        #region word中各种枚举类型对应的中文
        //便于阅卷界面上的点击小方框时，提示的中文词汇而存在的。
        static Dictionary<Microsoft.Office.Interop.Word.WdColorIndex, int> m_WordColorIndex = null;

        /// <summary>
        /// word的域
        /// </summary>
        static Dictionary<Microsoft.Office.Interop.Word.WdFieldType, string> m_FieldCategory = null;
        /// <summary>
        /// 页边距
        /// </summary>
        static Dictionary<string, List<string>> m_PageMarginTypes = null;

        /// <summary>
        /// 列表
        /// </summary>
        static Dictionary<int, int> m_Lists = null;

        /// <summary>
        /// 标题强调？
        /// </summary>
        static Dictionary<int, string> m_EncloseTypes = null;


        /// <summary>
        /// These static tables stay null until an accessor first builds them; AutoShapeTypes is the
        /// one shown here.
        /// </summary>
        static Dictionary<string, Microsoft.Office.Core.MsoAutoShapeType> m_FlowChartTypes = null;

        static Dictionary<string, Microsoft.Office.Core.MsoAutoShapeType> m_AutoShapeTypes = null;
        static Dictionary<string, int> m_WordArtTypes = null;

        static Dictionary<string, string> m_CoverTypes = null;

        #endregion



        /// <summary>
        /// word应用
        /// </summary>
        Microsoft.Office.Interop.Word.Application m_WordApp { get; set; }

        /// <summary>
        /// word文档
        /// </summary>
        Dictionary<string, Microsoft.Office.Interop.Word.Document> m_WordDocuments { get; set; }

        /// <summary>
        /// Returns the text form of m_showError.
        /// </summary>
        public string ShowErr
        {
            get
            {
                return m_showError.ToString();
            }
        }
        /// <summary>
        /// 获取详细的验证错误信息
        /// </summary>
        public string GradingMessage
        {
            get
            {
                return m_GradingMessage.ToString();
            }
        }
        /// <summary>
        /// 各要点权值之和
        /// </summary>
        private double m_TotalWeight { get; set; }
        /// <summary>
        /// 各要点权值之和
        /// </summary>
        public double TotalWeight
        {
            get
            {
                // Recomputed on every read: the total resets to 0 and then adds each Appointer's
                // Weight, so weights 2, 3 and 5 give 10. The getter throws if Appointers is null.
                m_TotalWeight = 0;
                for (int i = 0; i < Appointers.Count; i++)
                {
                    m_TotalWeight += Appointers[i].Weight;
                }

                return m_TotalWeight;
            }
        }

        /// <summary>
        /// Built on the first read and then shared by every instance. Keys have the form
        /// "category.shape name" and map to Office auto-shape types. Dictionary.Add throws on a
        /// repeated key, so each label must be unique.
        /// </summary>
        public static Dictionary<string, Microsoft.Office.Core.MsoAutoShapeType> AutoShapeTypes
        {
            get
            {
                if (m_AutoShapeTypes == null)
                {
                    m_AutoShapeTypes = new Dictionary<string, Microsoft.Office.Core.MsoAutoShapeType>();

                    m_AutoShapeTypes.Add("基本形状.椭圆", Microsoft.Office.Core.MsoAutoShapeType.msoShapeOval);
                    m_AutoShapeTypes.Add("基本形状.等腰三角形", Microsoft.Office.Core.MsoAutoShapeType.msoShapeIsoscelesTriangle);
                    m_AutoShapeTypes.Add("基本形状.直角三角形", Microsoft.Office.Core.MsoAutoShapeType.msoShapeRightTriangle);
                    m_AutoShapeTypes.Add("基本形状.平行四边形", Microsoft.Office.Core.MsoAutoShapeType.msoShapeParallelogram);
                    m_AutoShapeTypes.Add("基本形状.菱形", Microsoft.Office.Core.MsoAutoShapeType.msoShapeDiamond);
                    m_AutoShapeTypes.Add("基本形状.梯形", Microsoft.Office.Core.MsoAutoShapeType.msoShapeTrapezoid);
                    m_AutoShapeTypes.Add("基本形状.正五边形", Microsoft.Office.Core.MsoAutoShapeType.msoShapeRegularPentagon);
                    m_AutoShapeTypes.Add("基本形状.六边形", Microsoft.Office.Core.MsoAutoShapeType.msoShapeHexagon);


                    m_AutoShapeTypes.Add("矩形.矩形", Microsoft.Office.Core.MsoAutoShapeType.msoShapeRectangle);
                    m_AutoShapeTypes.Add("矩形.圆角矩形", Microsoft.Office.Core.MsoAutoShapeType.msoShapeRoundedRectangle);

                    m_AutoShapeTypes.Add("流程图.可选过程", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartAlternateProcess);
                    m_AutoShapeTypes.Add("流程图.过程", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartProcess);
                    m_AutoShapeTypes.Add("流程图.其他过程", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartAlternateProcess);
                    m_AutoShapeTypes.Add("流程图.决策", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDecision);
                    m_AutoShapeTypes.Add("流程图.数据", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartData);
                    m_AutoShapeTypes.Add("流程图.预定义过程", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartPredefinedProcess);
                    m_AutoShapeTypes.Add("流程图.内部贮存", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartInternalStorage);
                    m_AutoShapeTypes.Add("流程图.文档", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDocument);
                    m_AutoShapeTypes.Add("流程图.多文档", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartMultidocument);
                    m_AutoShapeTypes.Add("流程图.终止", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartTerminator);
                    m_AutoShapeTypes.Add("流程图.准备", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartPreparation);
                    m_AutoShapeTypes.Add("流程图.手动输入", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartManualInput);
                    m_AutoShapeTypes.Add("流程图.手动操作", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartManualOperation);
                    m_AutoShapeTypes.Add("流程图.联系", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartConnector);
                    m_AutoShapeTypes.Add("流程图.离页连接符", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartOffpageConnector);
                    m_AutoShapeTypes.Add("流程图.资料卡", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartCard);
                    m_AutoShapeTypes.Add("流程图.资料带", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartPunchedTape);
                    m_AutoShapeTypes.Add("流程图.汇总连接", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartSummingJunction);
                    m_AutoShapeTypes.Add("流程图.或者", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartOr);
                    m_AutoShapeTypes.Add("流程图.对照", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartCollate);
                    m_AutoShapeTypes.Add("流程图.排序", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartSort);
                    m_AutoShapeTypes.Add("流程图.摘录", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartExtract);
                    m_AutoShapeTypes.Add("流程图.合并", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartMerge);
                    m_AutoShapeTypes.Add("流程图.库存数据", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartStoredData);
                    m_AutoShapeTypes.Add("流程图.延期", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDelay);
                    m_AutoShapeTypes.Add("流程图.磁带", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartSequentialAccessStorage);
                    m_AutoShapeTypes.Add("流程图.磁盘", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartMagneticDisk);
                    m_AutoShapeTypes.Add("流程图.磁鼓", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDirectAccessStorage);
                    m_AutoShapeTypes.Add("流程图.显示", Microsoft.Office.Core.MsoAutoShapeType.msoShapeFlowchartDisplay);
                }

                return m_AutoShapeTypes;
            }
            set
            {
                // Assigning null makes the next read rebuild the default table.
                m_AutoShapeTypes = value;
            }
        }


        /// <summary>
        /// 主要是需要对word进行验证的对象列表
        /// </summary>
        List<Appointer> m_Appointers { get; set; }

        /// <summary>
        /// TotalWeight sums this public list, not m_Appointers.
        /// </summary>
        public List<Appointer> Appointers { get; set; }

        public string TestPath { get; set; }

        public string AnsCont { get; set; }

        public int GetTotalScore { get; set; }


        /// <summary>
        /// 分隔符
        /// </summary>
        public string SplitStr { get; set; }

        #endregion


    }
}
