namespace Wellazo.Exams.Dratetra.Properties
{
    using System.Configuration;

    /// <summary>
    /// 程序设置，默认值在程序的配置文件中
    /// </summary>
    public sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// 虚拟目录web服务的端口
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("8180")]
        public int VirWebServerPort
        {
            get { return (int)this["VirWebServerPort"]; }
        }

        /// <summary>
        /// 是否列出操作题的素材文件
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("True")]
        public bool IsShowOperationResouceList
        {
            get { return (bool)this["IsShowOperationResouceList"]; }
        }

        /// <summary>
        /// 科目名称
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("一级计算机基础及MS Office应用")]
        public string Subject
        {
            get { return (string)this["Subject"]; }
        }

        /// <summary>
        /// 注册码
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string RegisterCode
        {
            get { return (string)this["RegisterCode"]; }
            set { this["RegisterCode"] = value; }
        }
    }
}
