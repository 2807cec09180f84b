/*
 * Singleton holding the current subject identifier and product Guid.
 */
using System;
using Wellazo.DesignPatterns;

namespace Wellazo.Exams.Dratetra
{
    public class GlobalVar : Singleton<GlobalVar>
    {
        public string SubjectId { get; set; }
        public Guid ProductId { get; set; }
    }
}
