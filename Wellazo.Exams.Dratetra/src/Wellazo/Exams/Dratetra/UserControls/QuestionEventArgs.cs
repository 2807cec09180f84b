/*
 * Event data that carries a single Question through a read/write property backed by a field.
 */
using System;
using Wellazo.Exams.DataAccess;

namespace Wellazo.Exams.Dratetra.UserControls
{
    public class QuestionEventArgs : EventArgs
    {
        private Question question;
        public Question Question
        {
            get
            {
                return question;
            }
            set
            {
                question = value;
            }
        }
    }
}
