/*
 * Checks the formatting of a range in the workbook against a small text query and returns a row
 * number on success or a caller-given output string on failure. FORMAT checks a range's horizontal
 * and vertical alignment, and BORDER checks one border's line style and colour. Both split the
 * query on "|", map the sheet name through GetShtFullName and store the sheet in the shared
 * xlSheet field. Each leaves its answer in RetrnValue. A missing sheet returns the fixed error
 * text instead.
 */
using System;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
namespace SolmeZa
{
    partial class clsFunc
    {
	    /// <summary>
	    /// Query fields after the leading one are sheet, row, output, range, horizontal spec and an
	    /// optional vertical spec, so the array has 6 or 7 entries and fewer throws on indexing.
	    /// Returns iRow only if both alignment checks pass, otherwise sOtpt.
	    /// </summary>
	    public object FORMAT(string sSql)
	    {
            string sFType;
            Excel.Range Rng;
            string sSht = "";
            long iRow = 0;
            string sOtpt = "";
            string sProc = "";
            string s = "";
            string sFType1 = "";
            string sFType2 = "";
            // The trailing "|" lets the lazy pattern capture the last field, which has no
            // separator after it.
            string[] a = tR.RegxGetInfo2Arr(sSql + "|", "([\\s\\S]+?)\\|");
            sSht = a[1];
            iRow = Convert.ToInt64(a[2]);
            sOtpt = a[3];
            sFType = a[4];
            sSht = this.GetShtFullName(sSht);
            								if(sSht=="")	        	
							            	{
                                                RetrnValue = "标签不存在";
							            		return RetrnValue;
							            	}
            
            xlSheet = xlBook.Sheets[sSht];

            Rng = xlSheet.Range[TransRng(sFType), System.Type.Missing];
            // A spec such as "!2" splits into a non-digit prefix and a code. An empty prefix asks
            // for equality with the code, and any prefix asks for inequality.
            sFType1 = tR.RegxGetInfo2Str(a[5], "([^0-9\\-]+)", 1);
            sFType2 = tR.RegxGetInfo2Str(a[5], "([0-9\\-]+)", 1);
            if(a.Length==7)
            {
                sProc = tR.RegxGetInfo2Str(a[6], "([^0-9\\-]+)", 1);
                s = tR.RegxGetInfo2Str(a[6], "([0-9\\-]+)", 1);
            }
            else
            {
                // Without a vertical spec the code becomes "-1", which later turns into the
                // range's own vertical alignment, so that check always passes.
                s = "-1";
            }

            
            // Codes 0 to 7 map to the numeric alignment values that Rng.HorizontalAlignment
            // prints. An unlisted code is compared as written, and "-1" copies the current value
            // so the test matches itself.
            switch(sFType2)
            {
                case "0":
                    sFType2 = "1";
                    break;
                case "1":
                    sFType2 = "-4131";
                    break;
                case "2":
                    sFType2 = "-4108";
                    break;
                case "3":
                    sFType2 = "-4152";
                    break;
                case "4":
                    sFType2 = "5";
                    break;
                case "5":
                    sFType2 = "-4130";
                    break;
                case "6":
                    sFType2 = "7";
                    break;
                case "7":
                    sFType2 = "-4117";
                    break;
                case "-1":
                    sFType2 = Rng.HorizontalAlignment.ToString();
                    break;
            }

            // The vertical table accepts codes 0 to 4, plus "-1", which copies the current value.
            switch (s)
            {
                case "0":
                    s = "-4107";
                    break;
                case "1":
                    s = "-4160";
                    break;
                case "2":
                    s = "-4108";
                    break;
                case "3":
                    s = "-4130";
                    break;
                case "4":
                    s = "-4117";
                    break;
                case "-1":
                    s = Rng.VerticalAlignment.ToString();
                    break;
            }
            string w = Rng.VerticalAlignment.ToString();
            // Vertical is checked before horizontal, and the first check that fails returns sOtpt
            // at once.
            if (sProc == "")
            {
		            if(s.ToString()!=w)
		            {
                        RetrnValue = sOtpt;
		                return RetrnValue;
		            }
                
            }
            else
            {
                if (s.ToString() == w)
                {
                    RetrnValue = sOtpt;
                    return RetrnValue;
                }

            }

            w = Rng.HorizontalAlignment.ToString();
            // Example: spec "2" becomes "-4108", so the check passes only if the alignment prints
            // "-4108". With spec "!2" the same match returns sOtpt.
            if (sFType1 == "")
            {
                if (sFType2.ToString() != w)
		            {
                        RetrnValue=sOtpt;
		                return RetrnValue;
		            }
            }
            else
            {
                if (sFType2.ToString() == w)
                {
                    RetrnValue = sOtpt;
                    return RetrnValue;
                }
            }

            RetrnValue = iRow;
		    return RetrnValue;
	    
	            }

        /// <summary>
        /// The first line of the query holds the sheet, row, output, range and border index fields.
        /// Each later line is one property test, all of which must pass for iRow to come back.
        /// </summary>
        public object BORDER(string sSql)
	    {
            Excel.Range Rng;
            string sSht = "";
            long iRow =0 ;
            string sOtpt = "";
            XlBordersIndex fk1 = 0;
            string fk1Str = "";
            string[] a;
            string[] ws;
            long iLineStyle = 0;
            // Only the text before the first line break is parsed as the header.
            fk1Str = tR.RegxGetInfo2Str(sSql, "([\\s\\S]+?)[\\n\\r]+", 1);
            a = tR.RegxGetInfo2Arr(fk1Str+"|", "([\\s\\S]+?)\\|");
            sSht = a[1];
            iRow = Convert.ToInt64(a[2]);
            sOtpt = a[3];

            sSht = this.GetShtFullName(sSht);
            if (sSht == "")
            {
                RetrnValue = "标签不存在";
                return RetrnValue;
            }
            xlSheet = xlBook.Sheets[sSht];
            Rng = xlSheet.Range[TransRng(a[4]), System.Type.Missing];
            // Indexes 1 to 4 are renamed to the top, bottom, left and right edges. Any other
            // number is cast straight to XlBordersIndex unchanged.
            fk1 = (XlBordersIndex)Convert.ToInt64(a[5]);
            switch((int)fk1)
            {
                case 1:
                    fk1 = Excel.XlBordersIndex.xlEdgeTop;
                    break;
                case 2:
                    fk1 = Excel.XlBordersIndex.xlEdgeBottom;
                    break;
                case 3:
                    fk1 = Excel.XlBordersIndex.xlEdgeLeft;
                    break;
                case 4:
                    fk1 = Excel.XlBordersIndex.xlEdgeRight;
                    break;
            }


            // Appending "\r" gives the last property line a terminator, so the lazy pattern
            // captures it.
            fk1Str = tR.RegxGetInfo2Str(sSql, "[\\n\\r]+([\\s\\S]+)", 1);
            a = tR.RegxGetInfo2Arr(fk1Str+"\r", "([\\s\\S]+?)[\\n\\r]+");
            long iCnt = a.Length;
            // Tests run in line order, and the first one that fails ends the method.
            for(long i=0;i<=iCnt-1;i++)
            {
                // A line whose first letter is "L" in either case is a line-style test. Any other
                // first letter makes it a colour test.
                fk1Str = a[i].Substring(0, 1).ToUpper();
                string sProp = tR.RegxGetInfo2Str(a[i], "=([\\s\\S]+)", 1);
                if(fk1Str == "L")
                {
                    // An unlisted number leaves iLineStyle unchanged, so it keeps the value from
                    // an earlier line, or 0 on the first.
                    switch (Convert.ToInt32(sProp))
                    {
                        case 1:
                            iLineStyle = -4142;
                            break;
                        case 2:
                            iLineStyle = 1;
                            break;
                        case 3:
                            iLineStyle = -4118;
                            break;
                        case 4:
                            iLineStyle = 5;
                            break;
                        case 5:
                            iLineStyle = 4;
                            break;
                        case 6:
                            iLineStyle = -4115;
                            break;
                        case 7:
                            iLineStyle = 1;
                            break;
                        case 8:
                            iLineStyle = 5;
                            break;
                        case 9:
                            iLineStyle = 13;
                            break;
                        case 10:
                            iLineStyle = 4;
                            break;
                        case 11:
                            iLineStyle = -4115;
                            break;
                        case 12:
                            iLineStyle = 1;
                            break;
                        case 13:
                            iLineStyle = 1;
                            break;
                        case 14:
                            iLineStyle = -4119;
                            break;
                        case 0:
                            iLineStyle = (long)XlLineStyle.xlLineStyleNone;
                            break;
                    }
                    // A line containing "!=" fails when the style is equal. Otherwise it fails
                    // when the style differs. Both compare the printed numbers.
                    if (tR.RegxTest(a[i], "!="))
                    {
                        if (Rng.Borders[fk1].LineStyle.ToString() == iLineStyle.ToString())
                        {
                            RetrnValue = sOtpt;
                            return sOtpt;
                        }

                    }
                    else
                    {
                        if (Rng.Borders[fk1].LineStyle.ToString() != iLineStyle.ToString())
                        {
                            RetrnValue = sOtpt;
                            return sOtpt;
                        }

                    }
                }
                else
                {
                    sProp = sProp.Replace(",", ",");
                    // The colour is read as three comma-separated parts. Fewer than three parts
                    // make the "!=" branch throw on indexing.
                    ws = sProp.Split(',');
                    if (tR.RegxTest(a[i], "!=") == true)
                    {
                        // The parts pack as R + G*256 + B*65536, so "255,0,0" gives 255 and
                        // "0,0,1" gives 65536. The test fails if the border's Color prints that
                        // number.
                        if ((Rng.Borders[fk1].Color.ToString()) == ((Convert.ToInt64(ws[0]) + (Convert.ToInt64(ws[1]) * 256) + (Convert.ToInt64(ws[2]) * 256 * 256)).ToString()))
                        {
                            RetrnValue = sOtpt;
                            return sOtpt;
                        }
                    }
                    else
                    {
                        // The equality branch compares text, so sProp must match the exact format
                        // returned by cl2RGBstr, including spacing. Mixed colours give an empty
                        // string and fail.
                        if (Rng.Borders[fk1].Color.ToString() == "" || cl2RGBstr(Convert.ToInt32(Rng.Borders[fk1].Color))
                                != sProp)
                        {
                            RetrnValue = sOtpt;
                            return sOtpt;
                        }
                    }

                }
            }

            // Reached only when every property line passed, or when there were no property lines.
            RetrnValue = iRow;
            return iRow;
        }

    }

}
