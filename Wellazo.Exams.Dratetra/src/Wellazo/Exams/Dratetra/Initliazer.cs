/*
 * Startup checks that report each problem in an error message box and return false.
 */
using Wellazo.Diagnostics;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;

namespace Wellazo.Exams.Dratetra
{
    public class Initliazer
    {
        /// <summary>
        /// 检查管理员权限
        /// </summary>
        public Boolean CheckAdministrator()
        {
            if (!ProcessHelper.RunAsAdministrator(Process.GetCurrentProcess()))
            {
                MessageBox.Show("应用程序必须以管理员身份运行，请重新启动应用程序，并以管理员方式运行。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        public bool CheckInistallFolder()
        {
            var exepath = Application.ExecutablePath;
            // Rejects an executable in a drive root, compared ignoring case: for C:\app.exe both
            // sides are "c:\".
            if (Path.GetPathRoot(exepath).ToLower() == Path.GetDirectoryName(exepath).ToLower())
            {
                MessageBox.Show("应用程序安装目录错误，不能安装在根目录下。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }


        public bool Initliaze()
        {
            // Short-circuits, so the folder is checked only when the process runs as administrator
            // and at most one message appears.
            return CheckAdministrator() && CheckInistallFolder();
        }

    }
}
