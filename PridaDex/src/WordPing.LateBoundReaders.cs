/*
 * Reads Word object properties through late binding, so any object exposing the property works
 * without a typed interface, and supplies comparisons that order float arrays by one chosen
 * element.
 */
using System;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;

using System.Drawing;

using Dratetra;
using Wellazo;

using Microsoft.Office.Interop.Word;

using PridaDex;

using Microsoft.Win32;
using System.Windows.Forms;

namespace PridaDex
{
   public partial class WordPing: IPing
   {
      #region '文字'

      private static object GetCharacters(object o)
      {
         // Resolved at run time; an object without this member throws a RuntimeBinderException.
         return ((dynamic)o).Characters;
      }

      private static object GetFont(object o)
      {
         return ((dynamic)o).Font;
      }

      private static Microsoft.Office.Interop.Word.Font GetWordFont(object o)
      {
         // The dynamic result is converted to the Word Font type on return, failing at run time if
         // it isn't one.
         return ((dynamic)o).Font;
      }

      private static object GetTextShadow2(object o)
      {
         return ((dynamic)o).TextShadow;
      }

      private static int CompareFirstElement(float[] x, float[] y)
      {
         // Needs at least one element in each array; float.CompareTo sorts NaN before all numbers.
         return x[0].CompareTo(y[0]);
      }

      private static int CompareSecondElement(float[] x, float[] y)
      {
         return x[1].CompareTo(y[1]);
      }
      #endregion '文字'

   }



}
