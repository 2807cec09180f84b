namespace Wellazo.Windows.Forms
{
    using System.Windows.Forms;
    using Wellazo.Windows.SDKs;

    public static class FormHelper
    {
        public static void ShowTopDialog(this Form form)
        {
            form.SetZIndex(WndlnsertAfter.TopMost);
            form.ShowDialog();
        }

        /// <summary>
        /// 显示下一个form
        /// </summary>
        /// <param name="prevForm"></param>
        /// <param name="nextForm"></param>
        /// <param name="dialogModel">是否模式化显示下一个form</param>
        /// <param name="prevClose">是否关闭prevForm</param>
        /// <param name="onclosedBack">nextForm关闭后,显示prevForm</param>
        public static void ShowNext(this Form prevForm, Form nextForm, bool dialogModel = false, bool onclosedBack = true, bool prevClose = false)
        {
            // The previous form is hidden in every mode; once nextForm closes it is closed with
            // prevClose, or else shown again with onclosedBack.
            prevForm.Hide();
            FormClosedEventHandler back = (o, e) =>
            {
                if (prevClose)
                {
                    prevForm.Close();
                }
                else if (onclosedBack)
                {
                    prevForm.Show();
                }
            };

            if (dialogModel)
            {
                // A modal call blocks until nextForm closes, so the handler goes on before it.
                nextForm.FormClosed += back;
                nextForm.ShowDialog();
                return;
            }
            nextForm.Show();
            // The handler is attached after Show, so a form that closes while loading does not
            // bring prevForm back.
            nextForm.FormClosed += back;
        }

        /// <summary>
        /// 设置form的Z序,不改变位置和大小
        /// </summary>
        public static bool SetZIndex(this Form form, WndlnsertAfter insertAfter)
        {
            // Width, height and position are zero with flags 3, which keep size and position
            // unchanged. Returns true only when the native call returns 0.
            return NativeMethods.SetWindowPos(form.Handle, insertAfter, 0, 0, 0, 0, 3) == 0;
        }
    }
}
