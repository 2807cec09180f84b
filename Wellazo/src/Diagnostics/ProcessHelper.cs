namespace Wellazo.Diagnostics
{
    using System.Diagnostics;
    using System.Security.Principal;

    /// <summary>
    /// 进程辅助方法
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// 进程是否以管理员身份运行(提升的权限)。判断的是当前进程的账户，调用方传入当前进程
        /// </summary>
        public static bool RunAsAdministrator(Process process)
        {
            using (var identity = WindowsIdentity.GetCurrent())
            {
                return new WindowsPrincipal(identity).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }
    }
}
