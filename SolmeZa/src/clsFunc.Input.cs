/*
 * Grades worksheet input against an expected grid. Each method reads a header line from the
 * command text that names a sheet, a score, a failure value and a range. It then compares the
 * following lines, row by row and |-separated column by column, with the displayed text of the
 * matching cells. INPUT checks values only, while INPUTFORMULA also requires the cells to hold
 * formulas, optionally matching a pattern. Both store their answer in the shared RetrnValue field
 * and return it: the score when every checked cell matches, or the failure value at the first
 * mismatch.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Xml.XPath;
using System.Data.OracleClient;
using Microsoft.VisualBasic;
using System.Data.SqlClient;

using Microsoft.Office.Interop.Excel;
using Excel=Microsoft.Office.Interop.Excel;
using System.Windows;
using System.Security;


using System.Reflection;

using System.Net.Sockets;
using System.Net.NetworkInformation;
namespace SolmeZa
{
	partial class clsFunc
	{
		#region 常规函数
		public object INPUT( string sSql)
		{
			string Shtname="";
			Excel.Range xlRng;
			String ResultRng="";
			
			long Comparisons=0;
			string FalseRetrn="";
			
			string tempstr="";
			string mCmdString="";
			
			// Only the first line is the header. Appending "|" lets the lazy pattern capture the
			// last field too, so "X|Sheet1|5|0|A1:C3" yields five fields, of which index 0 is not
			// read here.
			mCmdString=tR.RegxGetInfo2Str ( sSql ,"([\\s\\S]+?)[\\n\\r]+",1);
			string [] mActRecord=tR.RegxGetInfo2Arr(mCmdString+"|","([\\s\\S]+?)\\|");
			
			Shtname=mActRecord[1];
			Shtname=GetShtFullName(Shtname);
			if (Shtname=="") 
			{
				RetrnValue="标签不存在";
				return RetrnValue;
			}
			
			xlSheet=((Excel._Worksheet) xlBook.Sheets [Shtname] );
			Comparisons=Convert.ToInt64( mActRecord[2]);
			FalseRetrn=mActRecord[3];
			
			tempstr=mActRecord[4];
			// A range of "0" compares from A1 of the whole sheet. Otherwise TransRng converts the
			// range text for get_Range, and expected row r, column c maps to that range's own cell
			// r, c.
			if (tempstr=="0") 
			{
				xlRng=xlSheet.Cells;
				 int RowCount=xlRng.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell,Type.Missing).Row;
				 int ColCount=xlRng.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell,Type.Missing).Column;
			
			}
			else
			{
				xlRng=xlSheet.get_Range(TransRng(tempstr),Type.Missing);
				int RowCount=xlRng.Rows.Count;
				int ColCount=xlRng.Columns.Count;
			
			}

			// Everything after the first line break is the expected grid, one line per row.
			mCmdString=tR.RegxGetInfo2Str ( sSql ,"[\\n\\r]+([\\s\\S]+)",1);

			
			//以换行切割参数块
			string [] mCondStr=tR.RegxGetInfo2Arr(mCmdString+"\r","([\\s\\S]+?)[\\n\\r]+");
			//每个参数模块内，以|切割参数
			string []mCmdArr=tR.RegxGetInfo2Arr(mCondStr[0]+"|","([\\s\\S]+?)\\|");
			
			for (int r=1;r<mCondStr.Length+1;r++)
			{
				
				mCmdArr=tR.RegxGetInfo2Arr(mCondStr[r-1]+"|","([\\s\\S]+?)\\|");
				for (int c=1;c<mCmdArr.Length+1;c++)
				{
									
					ResultRng=mCmdArr[c-1].Trim();
					// In an expected token, * stands for a space. A token that is exactly @,
					// before trimming, skips its cell.
					ResultRng=tR.RegxRep(ResultRng,"\\*"," ");
					if (mCmdArr[c-1]!="@")
					{
						tempstr=((Excel.Range) xlRng.Cells[r, c]).Text.ToString().Trim();
						// Spaces after a leading ¥, | or $ are removed, so a cell shown as "$
						// 12.50" compares as "$12.50".
						tempstr=tR.RegxRep(tempstr  ,"^([¥|$])\\s{0,}([^\\s]+)","$1$2"); 
						if (tempstr!=ResultRng) {
							RetrnValue=FalseRetrn;
							return RetrnValue;
							}
					}
				}
			}
			
			RetrnValue=Comparisons;
			return RetrnValue;
			
		}
		public object INPUTFORMULA( string sSql)
		{
			string Shtname="";
			Excel.Range xlRng;
			String ResultRng="";
			string mPattern="";
			
			long Comparisons=0;
			string FalseRetrn="";
			
			string tempstr="";
			string mCmdString="";
			
			mCmdString=tR.RegxGetInfo2Str ( sSql ,"([\\s\\S]+?)[\\n\\r]+",1);
			string []mActRecord=tR.RegxGetInfo2Arr(mCmdString+"|","([\\s\\S]+?)\\|");
			
			int SplitLen=mActRecord.Length;
			
			Shtname=mActRecord[1];
			Shtname=GetShtFullName(Shtname);
			if (Shtname=="") 
			{
				RetrnValue="标签不存在";
				return RetrnValue;
			}
			
			xlSheet=((Excel._Worksheet) xlBook.Sheets [Shtname] );
			Comparisons=Convert.ToInt64( mActRecord[2]);
			FalseRetrn=mActRecord[3];
			
			// The field count picks the options: four fields means the whole sheet and no pattern,
			// five adds a range, and six adds a formula pattern.
			switch (SplitLen-4) 
			{
				case 0:
					tempstr="0";
					mPattern="";
					break;
				case 1:
					tempstr=mActRecord[4];
					mPattern="";
					break;
				case 2:
					tempstr=mActRecord[4];
					mPattern=mActRecord[5];
					break;
			}
			
			if (tempstr=="0") 
			{
				xlRng=xlSheet.Cells;
				 int RowCount=xlRng.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell,Type.Missing).Row;
				 int ColCount=xlRng.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell,Type.Missing).Column;
			
			}
			else
			{
				xlRng=xlSheet.get_Range(TransRng(tempstr),Type.Missing);
				int RowCount=xlRng.Rows.Count;
				int ColCount=xlRng.Columns.Count;
				
				int wksRow=xlRng.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell,Type.Missing).Row;
				int wksCol=xlRng.Cells.SpecialCells(Excel.XlCellType.xlCellTypeLastCell,Type.Missing).Column;
				
				if (ColCount>wksCol) {ColCount=wksCol;}
			
			}

			mCmdString=tR.RegxGetInfo2Str ( sSql ,"[\\n\\r]+([\\s\\S]+)",1);
			//以换行切割参数块
			string [] mCondStr=tR.RegxGetInfo2Arr(mCmdString+"\r","([\\s\\S]+?)[\\n\\r]+");
			//每个参数模块内，以|切割参数
			string []mCmdArr=tR.RegxGetInfo2Arr(mCondStr[0]+"|","([\\s\\S]+?)\\|");
			
			for (int r=1;r<mCondStr.Length+1;r++)
			{
				
				mCmdArr=tR.RegxGetInfo2Arr(mCondStr[r-1]+"|","([\\s\\S]+?)\\|");
				for (int c=1;c<mCmdArr.Length+1;c++)
				{
									
					ResultRng=mCmdArr[c-1].Trim();
					ResultRng=tR.RegxRep(ResultRng,"\\*"," ");
					if (mCmdArr[c-1]!="@")
					{
						tempstr=((Excel.Range) xlRng.Cells[r, c]).Text.ToString().Trim();
						tempstr=tR.RegxRep(tempstr  ,"^([¥|$])\\s{0,}([^\\s]+)","$1$2");
						// Halfwidth ¥ becomes fullwidth ￥, so expected tokens must use the
						// fullwidth form.
						tempstr=tR.RegxRep(tempstr  ,"¥","￥");
						if (mPattern!="") 
						{
							// Besides matching text, the cell's Formula must pass tR.RegxTest with
							// the given pattern.
							if (tempstr!=ResultRng || tR.RegxTest(((Excel.Range) xlRng.Cells[r, c]).Formula.ToString(),mPattern)==false) {
										RetrnValue=FalseRetrn;
										return  FalseRetrn;
									}
								
						}
						else
						{
							// Without a pattern, the Formula is tested for "=", so the cell must
							// hold a formula rather than a typed value.
							if (tempstr!=ResultRng || tR.RegxTest(((Excel.Range) xlRng.Cells[r, c]).Formula.ToString(),"=")==false) {
								RetrnValue=FalseRetrn;
								return  FalseRetrn;
									}
						}
						
					}
				}
			}
			
			
			// This is reached only when no checked cell differed, and it returns the score as a
			// boxed long.
			RetrnValue=(long)Comparisons;
			return (long)Comparisons;
			
		}
		#endregion
	}
}
