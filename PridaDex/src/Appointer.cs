using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;

namespace PridaDex
{
    public class Appointer
    {
        public string ErrorInfo { get; set; } = "";
        public string Name { get; set; } = "";
        /// <summary>
        /// Typed as object rather than string, unlike the other text members.
        /// </summary>
        public object FileName = "";
        public string NameString {  get; set; } = "";
        public List<string> FullString = new List<string>();
        public List<Appointer> SubAppointers { get; } = new List<Appointer>();
        public List<String> Attributes = new List<String>();
        public List<String> AdditionalAttributes = new List<String>();

        public double Weight = 0;
        public bool Res = false;

        public Appointer()
        {
        }  

        public GradeContent GradeContent { get; set; }
    }

    public class GradeContent
    {
        /// <summary>
        /// Has no setter and no constructor assigns it, so it stays null here; only the ContentType
        /// and Index can be set on an instance.
        /// </summary>
        public Document Document { get; }
        public GradeContentType ContentType { get; set; } = GradeContentType.Paragraph;
        /// <summary>
        /// Defaults to 0.
        /// </summary>
        public int Index { get; set; } = 0;

        public GradeContent()
        {
        }

        public enum GradeContentType
        {
            Paragraph,
            Document
        }
    }
}
