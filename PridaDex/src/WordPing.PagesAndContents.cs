/*
 * Checks a Word document against expected layout settings carried by an Appointer. The settings
 * are manuscript grid settings read from the document's Open XML, the ending characters of a
 * mapped paragraph, page-number placement, alignment and start, page-number style, one paragraph's
 * outline level, and the first table of contents' options. Each check reads its expected values
 * from vApt.Attributes or from "key=value" strings in vApt.AdditionalAttributes. It returns ""
 * when the document matches, vApt.ErrorInfo at the first mismatch, or an exception's message when
 * parsing or a Word call throws. The page-number checks move the active window's selection and
 * seek view, and their finally blocks switch the view back to the main document.
 */
using System;
using Word=Microsoft.Office.Interop.Word;
using Wellazo.Office;

namespace PridaDex 
{
	public partial class WordPing:IPing
	{
		/// <summary>
		/// 检查稿纸样式
		/// </summary>
		/// <param name="WordDoc">Word文档</param>
		/// <param name="vApt">Appointer</param>
		/// <returns>空表示验证通过</returns>
		public static string Manuscript(Microsoft.Office.Interop.Word.Document WordDoc,Appointer vApt)
		{
			try
			{
				// Empty strings mean "not requested", so each comparison below runs only for the
				// keys that were supplied; Other is reused as the parsed value of each entry.
				string WordCountPerRow="",CountPerRow="",Border="",Line="",Notesmodel="",Other="";

				// Each entry is split at its first "=" into an upper-cased key and a value; F, R,
				// TYPE and P are kept and other keys are ignored. An entry without "=" makes
				// IndexOf return -1, Substring throws, and the catch returns the message.
				for(int i=0;i<vApt.AdditionalAttributes.Count;i ++)
				{
					// Entries beginning with "FC" in any case skip the key/value split entirely.
					if(vApt.AdditionalAttributes[i].ToUpper().StartsWith("FC"))
					{
						Other=vApt.AdditionalAttributes[i].Substring(2).Trim();
						continue;
					}
					Notesmodel=vApt.AdditionalAttributes[i].Substring(0,vApt.AdditionalAttributes[i].IndexOf("=")).Trim().ToUpper();
					Other=vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=")+1).Trim();

					switch(Notesmodel)
					{
						case "F":
							WordCountPerRow=Other;
							break;
						case "R":
							CountPerRow=Other;
							break;
						case "TYPE":
							Border=Other.ToUpper();
							break;
						case "P":
							Line=Other;
							break;
						default:
							break;

					}
				}
				
				// Turns the R code into the grid text later compared with GENKO[3]+"*"+GENKO[2];
				// for example R=3 expects "20*20". Any other value, including empty, yields
				// "24*25", but that comparison only runs when R was supplied.
				string CCount="";
				switch(CountPerRow)
				{
					case "1":CCount="10*20";
						break;
					case "2":CCount="15*20";
						break;
					case "3":CCount="20*20";
						break;
					case "4":CCount="20*25";
						break;
					default:CCount="24*25";
						break;
				}
				

				// The search runs on an upper-cased copy, but the cut is taken from the original
				// XML. If "<WP:DOCPR" is absent, IndexOf gives -1, Substring throws, and the
				// message is returned.
				string str=WordDoc.WordOpenXML.Substring(((Word._Document)WordDoc).WordOpenXML.ToUpper().IndexOf("<WP:DOCPR"));
				int count=str.ToUpper().IndexOf("GENKO:");
				// F="0" demands that no grid marker exists; any other non-empty F demands that one
				// exists. With F empty, either state passes this line.
				if((WordCountPerRow=="0"&&count>=0)||(WordCountPerRow!=""&&WordCountPerRow!="0"&&count<0))
					return vApt.ErrorInfo;
				
				if(count>=0)
				{
					// Takes the 20 characters starting at the marker and splits them on ":". Index
					// 0 holds the marker word, and fields 1 to 5 are compared below. Fewer than 20
					// remaining characters, or fewer than six fields, throws and returns the
					// message.
					string [] GENKO=str.Substring(count,20).Split(new string[]{":"},StringSplitOptions.None);
					if(GENKO.Length>0)
					{
						if(WordCountPerRow!="")
						{
							// The stored field is one less than the expected F; for example, field
							// 5 "19" matches F="20".
							if(WordCountPerRow!=(int.Parse(GENKO[5])+1).ToString())
								return vApt.ErrorInfo;
						}
						if(Border!="")
						{
							if(Border!=GENKO[1])
								return vApt.ErrorInfo;
						}
						if(Line!="")
						{
							// P="0" rejects field 4 equal to "L", and P="1" rejects field 4 equal
							// to "P"; any other field value passes.
							if((Line=="0"&&GENKO[4]=="L") ||(Line=="1"&&GENKO[4]=="P"))
								return vApt.ErrorInfo;
						}
						
						string C=GENKO[3]+"*"+GENKO[2];
						if(CountPerRow!=""&&CCount!=C)
							return vApt.ErrorInfo;
					}
				}

				for(int ii=1;ii<=((Word._Document)WordDoc).Paragraphs.Count;ii++)
				{
					object Range=((Word._Document)WordDoc).Paragraphs[ii].Range.Characters[1];
				}

				return "";
			}
			catch(Exception ex)
			{
				// Because exceptions surface as their message, a non-empty result may be either
				// vApt.ErrorInfo or an exception text.
				return ex.Message;
			}
		}
		/// <summary>
		/// 印刷样式
		/// </summary>
		/// <param name="WordDoc">Word文档</param>
		/// <param name="vApt">Appointer</param>
		/// <returns>空表示验证通过</returns>
		public string DelimiterType(Microsoft.Office.Interop.Word.Document WordDoc,Appointer vApt)
		{
			try
			{
				// Attributes[0] indexes the document's entry in ParagrapNumMapping; a non-numeric
				// value or a missing entry throws and returns the message.
				int Idx=int.Parse(vApt.Attributes[0]); 
				string Type=vApt.Attributes[1];

				string TypeChar="";

				// Selects the required trailing characters: "1" needs a form feed plus paragraph
				// mark, "2" three 0x0E characters, and "3" or "4" a form feed. An unknown type
				// leaves TypeChar empty, and String.EndsWith with an empty value returns true, so
				// the check passes.
				switch(Type)
				{
					case "1":TypeChar="\f\r";//1.单色胶印机
						break;
					case "2":TypeChar="\x0E\x0E\x0E";//2.彩色胶印机
						break;
					case "3":TypeChar="\f";//3.书写发排
						break;
					case "4":TypeChar="\f";//通版线影机
						break;
					default:
						break;
				}
				if(ParagrapNumMapping[WordDoc][Idx].Range.Text.EndsWith(TypeChar))
					return "";
				else
					return vApt.ErrorInfo;
			}
			catch(Exception e)
			{
				return e.Message;
			}
		}
		/// <summary>
		/// 页码设置
		/// </summary>
		/// <param name="WordDoc">Word文档</param>
		/// <param name="vApt">Appointer</param>
		/// <returns>空表示验证通过</returns>
		public static string SetPagenumber(Microsoft.Office.Interop.Word.Document WordDoc,Appointer vApt)
		{
			try
			{
				// Attributes 0 to 2 are required, so fewer than three items throws; the
				// header/footer choice is "1" for header and any other value for footer.
				string HeaderFooter=vApt.Attributes[0]; //1.PageNumber位于页眉 其他位于页脚
				string FirstShow = vApt.Attributes[1]; // 0.显示起始页，1.不显示起始页
				string Position = vApt.Attributes[2]; //对齐方式，取值与Word定义相同
				// The parsed value is discarded; the call only makes a non-numeric Position throw
				// before any Word calls.
				if(Position!="")
					int.Parse(vApt.Attributes[2]); 

				string AreaPosition="";
				// Attributes 3 to 6 are optional and default to empty, or to 0 for the section
				// number.
				if(vApt.Attributes.Count>3)
				{
					AreaPosition=vApt.Attributes[3]; //页码区域起始位置
				}

				string PageNumber="";
				if(vApt.Attributes.Count>4)
				{
					PageNumber=vApt.Attributes[4]; //尾页页码
				}
			
				int Section = 0;
				if(vApt.Attributes.Count>5)
				{
					Section=int.Parse(vApt.Attributes[5]);   //节号
				}

				string FeveArea="";
				if(vApt.Attributes.Count>6)
				{
					FeveArea=vApt.Attributes[6];
				}
				
				
				((Word._Document)WordDoc).ActiveWindow.View.SeekView=0;
				Word.WdStatistic Statistic=Word.WdStatistic.wdStatisticPages;
				// The total page count is the upper bound for the expected last-page number
				// checked below.
				int PageCount=((Word._Document)WordDoc).ComputeStatistics(Statistic,ref Missing);

				object itemIndex="0";
				((Word._Document)WordDoc).ActiveWindow.View.SeekView=0;
				object Item=Word.WdGoToItem.wdGoToPage,Direction=Word.WdGoToDirection.wdGoToLast;
				((Word._Document)WordDoc).ActiveWindow.Selection.GoTo(ref Item,ref Direction,ref Missing,ref itemIndex);

				((Word._Document)WordDoc).ActiveWindow.View.SeekView=0;
				Item=Word.WdGoToItem.wdGoToLine;Direction=Word.WdGoToDirection.wdGoToNext;

				if(PageNumber!="")
				{
					// An expected page number beyond the document's page count fails before any
					// header or footer is inspected.
					if(int.Parse(PageNumber)>PageCount)
						return vApt.ErrorInfo;
				}
				// Word's Sections collection is 1-based, so a missing or zero section number means
				// the first section.
				if(Section==0)
				{
					Section=1;
				}
				((Word._Document)WordDoc).ActiveWindow.View.SeekView=HeaderFooter=="1"?Word.WdSeekView.wdSeekCurrentPageHeader:Word.WdSeekView.wdSeekCurrentPageFooter;
				// All three variables start as the header or footer under the selection after the
				// seek-view switch, and they keep that value unless a test below replaces it.
				Microsoft.Office.Interop.Word.HeaderFooter headerfooter1=((Word._Document)WordDoc).ActiveWindow.Selection.HeaderFooter;
				Microsoft.Office.Interop.Word.HeaderFooter headerfooter2=((Word._Document)WordDoc).ActiveWindow.Selection.HeaderFooter;
				Microsoft.Office.Interop.Word.HeaderFooter headerfooter3=((Word._Document)WordDoc).ActiveWindow.Selection.HeaderFooter;

				// In the header branch, the else-if chain gives headerfooter1 the first match in
				// the order even pages, first page, primary. A match must exist and hold page
				// numbers.
				if(HeaderFooter=="1")//pagenumber位于页眉
				{
					if(((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].Exists == true && ((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].PageNumbers.Count>0)
					{
						headerfooter1=((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages];
					}
					else if(((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage].Exists == true && ((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage].PageNumbers.Count>0)
					{
						headerfooter1=((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage];
					}
					else if(((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Exists == true && ((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.Count>0)
					{
						headerfooter1=((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary];
					}
					if(((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage].Exists == true && ((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage].PageNumbers.Count>0)
					{
						headerfooter2=((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage];
					}
					if(((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Exists == true && ((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.Count>0)
					{
						headerfooter3=((Word._Document)WordDoc).Sections[Section].Headers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary];
					}

				}
				else // pagenumber位于页脚
				{
					// In the footer branch the tests are independent ifs, so the last match wins:
					// primary over first page over even pages. The chosen footer can therefore
					// differ from the header branch for the same layout.
					if(((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].Exists == true && ((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages].PageNumbers.Count>0)
					{
						headerfooter1=((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterEvenPages];
					}
					if(((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage].Exists == true && ((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage].PageNumbers.Count>0)
					{
						headerfooter1=((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage];
					}
					if(((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Exists == true && ((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.Count>0)
					{
						headerfooter1=((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary];
					}
					if(((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage].Exists == true && ((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage].PageNumbers.Count>0)
					{
						headerfooter2=((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterFirstPage];
					}
					if(((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].Exists == true && ((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary].PageNumbers.Count>0)
					{
						headerfooter3=((Word._Document)WordDoc).Sections[Section].Footers[Word.WdHeaderFooterIndex.wdHeaderFooterPrimary];
					}

				}

				if(headerfooter1==null)
					return vApt.ErrorInfo;
				
				Microsoft.Office.Interop.Word.PageNumbers Pagenumbers=headerfooter1.PageNumbers;	
	
				string str=headerfooter1.Range.Text;


				if(Pagenumbers==null||Pagenumbers.Count==0)
					return vApt.ErrorInfo;

				// FirstShow="0" fails when the first page number is shown, and "1" fails when it
				// is hidden; an empty value skips the check.
				if(Section!=0&&FirstShow!="")
				{
					if ((FirstShow=="0" && Pagenumbers.ShowFirstPageNumber) ||(FirstShow=="1" && !Pagenumbers.ShowFirstPageNumber))
						return vApt.ErrorInfo;
				}
			
				// Position is compared as the integer value of the paragraph alignment. FeveArea
				// "1" checks the first-page area and "2" the primary area, while any other
				// non-empty FeveArea skips alignment; when FeveArea is empty, headerfooter1 is
				// checked.
				if(Position!="")
				{
					if(FeveArea!="")
					{
						if(FeveArea=="1")
						{
							if(headerfooter2.Range.ParagraphFormat.Alignment.ToString()!="9999999" && (int)(headerfooter2.Range.ParagraphFormat.Alignment) != int.Parse(Position))
								return vApt.ErrorInfo;
						}
						else if(FeveArea=="2")
						{
							if((int)(headerfooter3.Range.ParagraphFormat.Alignment)!=int.Parse(Position))
								return vApt.ErrorInfo;
						}
					}
					else
					{
						if((int)(headerfooter1.Range.ParagraphFormat.Alignment) != int.Parse(Position))
							return vApt.ErrorInfo;
					}
				}		

				// Both empty and "0" skip the starting-number comparison, although a non-empty
				// value was already bounded by the page count above.
				if(PageNumber!=""&&PageNumber!="0"&&int.Parse(PageNumber)!=Pagenumbers.StartingNumber)
				{
					return vApt.ErrorInfo;
				}

				// Jumps to the first line of the main text and records its line number. It then
				// advances one line at a time, at most Section times, and stops at the first line
				// whose header or footer has page numbers. The line number reached must equal
				// AreaPosition as text; for example, with Section=1 only one step is taken.
				if(AreaPosition!="")//区域起始位置
				{
					((Word._Document)WordDoc).ActiveWindow.View.SeekView=Word.WdSeekView.wdSeekMainDocument;
					object aStart="0"; 
					Item=Word.WdGoToItem.wdGoToLine;Direction=Word.WdGoToDirection.wdGoToFirst;
					((Word._Document)WordDoc).ActiveWindow.Selection.GoTo(ref Item,ref Direction,ref Missing,ref aStart);
					
					object Line=((Word._Document)WordDoc).ActiveWindow.Selection.get_Information(Word.WdInformation.wdFirstCharacterLineNumber);
					object what ="1"; 
					((Word._Document)WordDoc).ActiveWindow.View.SeekView =Word.WdSeekView.wdSeekMainDocument;

					for(int i=1;i<=Section;i++)
					{
						Item=Word.WdGoToItem.wdGoToLine;Direction=Word.WdGoToDirection.wdGoToNext;
						((Microsoft.Office.Interop.Word.Selection)((Word._Document)WordDoc).ActiveWindow.Selection).GoTo(ref Item,ref Direction,ref what,ref Missing);
						Line=((Word._Document)WordDoc).ActiveWindow.Selection.get_Information(Word.WdInformation.wdFirstCharacterLineNumber);

						// Only FeveArea "1" or "2" switches to the header or footer view;
						// otherwise the selection's own HeaderFooter is read in the main document
						// view.
						if(FeveArea=="1")
						{
							((Word._Document)WordDoc).ActiveWindow.View.SeekView=Word.WdSeekView.wdSeekCurrentPageHeader;
						}
						else if(FeveArea=="2")
						{
							((Word._Document)WordDoc).ActiveWindow.View.SeekView=Word.WdSeekView.wdSeekCurrentPageFooter;
						}
						if(((Word._Document)WordDoc).ActiveWindow.Selection.HeaderFooter!=null)
						{
							Microsoft.Office.Interop.Word.PageNumbers pn=((Word._Document)WordDoc).ActiveWindow.Selection.HeaderFooter.PageNumbers;
							string fstr=((Word._Document)WordDoc).ActiveWindow.Selection.HeaderFooter.Range.Text;
							((Microsoft.Office.Interop.Word._Document)WordDoc).ActiveWindow.View.SeekView =Word.WdSeekView.wdSeekMainDocument;
							if(pn!=null&&pn.Count>0)
								break;
						}
					}
		
					if(Line.ToString()!=AreaPosition)
					{
						return vApt.ErrorInfo;
					}
				}

				return "";
			}
			catch(Exception e)
			{
				return e.Message;
			}
			finally
			{
				((Word._Document)WordDoc).ActiveWindow.View.SeekView = Word.WdSeekView.wdSeekMainDocument;
				// Runs on every exit: it returns the view to the main document and moves the
				// selection to the last page, so later checks start from the same position.
				object itemIndex="0";
				object Item=Word.WdGoToItem.wdGoToPage,Direction=Word.WdGoToDirection.wdGoToLast;
				((Word._Document)WordDoc).ActiveWindow.Selection.GoTo(ref Item,ref Direction,ref Missing,ref itemIndex);	
				((Word._Document)WordDoc).ActiveWindow.View.SeekView=0;
			}
			
		}

		/// <summary>
		/// 页码数字样式
		/// </summary>
		/// <param name="WordDoc">Word文档</param>
		/// <param name="vApt">Appointer</param>
		/// <returns>空表示验证通过</returns>
		public static string PagenumberStyle(Microsoft.Office.Interop.Word.Document WordDoc,Appointer vApt)
		{
			try
			{
				// Attributes[0] is the expected page-number style as the integer text of Word's
				// NumberStyle value.
				string Style = vApt.Attributes[0]; //页码数字样式
				((Word._Document)WordDoc).Select(); 
				
				string Section=""; //节号
				if(vApt.Attributes.Count>1)
				{
					Section=vApt.Attributes[1];
					
					Word.WdStatistic Statistic=Word.WdStatistic.wdStatisticPages;
					int PageCount=((Word._Document)WordDoc).ComputeStatistics(Statistic,ref Missing);

					object Item=Word.WdGoToItem.wdGoToSection,Direction=Word.WdGoToDirection.wdGoToFirst;
					// The section number is bounded by the page count, not the section count; a
					// section beyond the last one can still reach GoTo.
					if(int.Parse(Section)>PageCount)
						return vApt.ErrorInfo;
					// GoTo with wdGoToFirst and a count moves the selection to that absolute
					// section before its footer is read.
					object SectionObject=int.Parse(Section);
					((Word._Document)WordDoc).ActiveWindow.Selection.GoTo(ref Item,ref Direction,ref Missing,ref SectionObject);	
				}

				((Word._Document)WordDoc).ActiveWindow.View.SeekView = Word.WdSeekView.wdSeekCurrentPageFooter;
				// Only the current page's footer is examined; page numbers placed in a header are
				// never checked here.
				if(((Word._Document)WordDoc).ActiveWindow.Selection.HeaderFooter==null)
					return vApt.ErrorInfo;
				Microsoft.Office.Interop.Word.PageNumbers Pagenumbers=((Word._Document)WordDoc).ActiveWindow.Selection.HeaderFooter.PageNumbers;
				
				if(Style!=((int)Pagenumbers.NumberStyle).ToString())
					return vApt.ErrorInfo;
				return "";
			}
			catch(Exception e)
			{
				return e.Message;
			}
			finally
			{
				((Word._Document)WordDoc).ActiveWindow.View.SeekView = Word.WdSeekView.wdSeekMainDocument;
				object itemIndex="0";
				object Item=Word.WdGoToItem.wdGoToPage,Direction=Word.WdGoToDirection.wdGoToLast;
				((Word._Document)WordDoc).ActiveWindow.Selection.GoTo(ref Item,ref Direction,ref Missing,ref itemIndex);	
				((Word._Document)WordDoc).ActiveWindow.View.SeekView=0;
			}
		}

		/// <summary>
		/// 大纲级别
		/// </summary>
		/// <param name="WordDoc">Word文档</param>
		/// <param name="vApt">Appointer</param>
		/// <returns>空表示验证通过</returns>
		public static string OutlineLevels(Microsoft.Office.Interop.Word.Document WordDoc,Appointer vApt)
		{
			try
			{
				// Number is a 1-based paragraph index, and Attributes[1] is the expected outline
				// level.
				int Number  = int.Parse(vApt.Attributes[0]);
				//判断大纲级别：
				string Rank = vApt.Attributes[1];
				// "0" is treated as WdOutlineLevel value 10, which is body text.
				if(Rank=="0")
					Rank="10";
				Word.WdOutlineLevel wol = (Word.WdOutlineLevel)int.Parse(Rank);

				// A Number past the last paragraph fails. Zero or a negative value never matches
				// in the loop, so it passes.
				if(Number>((Word._Document)WordDoc).Paragraphs.Count)
					return vApt.ErrorInfo;

				for(int i=1;i<=((Word._Document)WordDoc).Paragraphs.Count;i++)
				{
					if(Number==i)
					{
						if(((Word._Document)WordDoc).Paragraphs[i].Range.Paragraphs.OutlineLevel!=wol)
							return vApt.ErrorInfo;
					}
				}

				return "";
			}
			catch(Exception e)
			{
				return e.Message;
			}
		}
		/// <summary>
		/// 自动制表符目录设置
		/// </summary>
		/// <param name="WordDoc">Word文档</param>
		/// <param name="vApt">Appointer</param>
		/// <returns>空表示验证通过</returns>
		public string TablesOfContents(Microsoft.Office.Interop.Word.Document WordDoc,Appointer vApt)
		{
			try
			{
				string F="";
				string P="";
				string A="";
				string L="";
				bool T=false;
				Word.WdTabLeader Tab=Word.WdTabLeader.wdTabLeaderSpaces;
				string S="";
				string C="";
				Word.WdTocFormat format=Word.WdTocFormat.wdTocClassic;
				
				bool flag=false;

				string Attached="",Tmp="";				
				
				// Entries are split at the first "=" as in Manuscript, but keys are not
				// upper-cased here, so only upper-case F, P, A, L, T, S and C are recognised.
				for(int i=0;i<vApt.AdditionalAttributes.Count;i++)
				{
					Attached=vApt.AdditionalAttributes[i].Substring(0,vApt.AdditionalAttributes[i].IndexOf("=")).Trim();
					Tmp=vApt.AdditionalAttributes[i].Substring(vApt.AdditionalAttributes[i].IndexOf("=")+1).Trim();

					switch(Attached)
					{
						case "F":
							F=Tmp;
							// flag records that F was given; an F value outside 0 to 6 leaves the
							// classic format as the expected one.
							flag=true;
							switch(F)
							{
								case "0":
									format=Word.WdTocFormat.wdTocClassic;
									break;
								case "1":
									format=Word.WdTocFormat.wdTocDistinctive;
									break;
								case "2":
									format=Word.WdTocFormat.wdTocFancy;
									break;
								case "3":
									format=Word.WdTocFormat.wdTocFormal;
									break;
								case "4":
									format=Word.WdTocFormat.wdTocModern;
									break;
								case "5":
									format=Word.WdTocFormat.wdTocSimple;
									break;
								case "6":
									format=Word.WdTocFormat.wdTocTemplate;
									break;
								default:
									break;
							}
							break;
						case "P":
							P=Tmp;
							break;
						case "A":
							A=Tmp;
							break;
						case "L":
							L=Tmp;
							break;
						case "T":
							T=true;
							// The tab leader is the integer value of WdTabLeader; a non-numeric
							// value throws and returns the message.
							Tab=(Word.WdTabLeader)int.Parse(Tmp);
							break;
						case "S":
							S=Tmp;
							break;
						case "C":
							C=Tmp;
							break;
						default:
							break;
					}
				}

				string Section="",SectionPageNumber="";
				if(S!="")
				{
					// S has the form "section,pagenumber"; a value without a comma throws.
					Section=S.Substring(0,S.IndexOf(",")).Trim();
					SectionPageNumber=S.Substring(S.IndexOf(",")+1).Trim();
				}
				
				int pagenum=0;
				if(SectionPageNumber!="")
				{
					pagenum=int.Parse(SectionPageNumber);
				}
				
				// Only the first table of contents is examined, and a document without one fails.
				// The format is compared with the collection's Format.
				Microsoft.Office.Interop.Word.TablesOfContents toc=((Word._Document)WordDoc).TablesOfContents;
				if(toc.Count==0)
					return vApt.ErrorInfo;
				Microsoft.Office.Interop.Word.TableOfContents TOC=toc[1];
				if(flag)
				{
					if(format!=toc.Format)
					{
						return vApt.ErrorInfo;
					}
				}
				
				if(P!="")
				{
					// P and A accept only "0" or "1"; any other supplied value fails immediately.
					if(P!="1"&&P!="0")
						return vApt.ErrorInfo;
					if((P=="0"&&TOC.IncludePageNumbers)||(P=="1"&&!TOC.IncludePageNumbers))
					{
						return vApt.ErrorInfo;
					}
				}
				if(A!="")
				{
					if(A!="1"&&A!="0")
						return vApt.ErrorInfo;
					if((A=="0"&&TOC.RightAlignPageNumbers)||(A=="1"&&!TOC.RightAlignPageNumbers))
					{
						return vApt.ErrorInfo;
					}
				}
				if(L!="")
				{
					if((int.Parse(L))!=TOC.LowerHeadingLevel)
						return vApt.ErrorInfo;
				}

				if(T)
				{
					if(TOC.TabLeader!=Tab)
					{
						return vApt.ErrorInfo;
					}
				}
				
				if(C!="")
				{
					// Counts the table's paragraphs, leaving out a heading paragraph reading "目录"
					// and empty paragraphs. For example, a heading, three entries and a trailing
					// empty paragraph give 3, so C must be "3".
					int count=0;
					for(int i=1;i<=TOC.Range.Paragraphs.Count;i++)
					{
						Microsoft.Office.Interop.Word.Paragraph p=TOC.Range.Paragraphs[i];
						if(p.Range.Text!="目录\r"&&p.Range.Text.ToUpper()!="\r")
						{
							count++;
						}
					}

					if(int.Parse(C)!=count)
					{
						return vApt.ErrorInfo;
					}
				}
				
				return "";

			}
			catch(Exception e)
			{
				return e.Message;
			}
		}
	}
}
