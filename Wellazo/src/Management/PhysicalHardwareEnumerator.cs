namespace Wellazo.Management
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Management;

    /// <summary>
    /// 通过WMI枚举本机的物理硬件
    /// </summary>
    public static class PhysicalHardwareEnumerator
    {
        /// <summary>
        /// 硬盘
        /// </summary>
        public class DiskDrive
        {
            public string Model { get; set; }
        }

        /// <summary>
        /// 处理器
        /// </summary>
        public class Processor
        {
            public string ID { get; set; }
        }

        /// <summary>
        /// 枚举物理硬盘(Win32_DiskDrive)
        /// </summary>
        public static IEnumerable<DiskDrive> EnumerateDiskDrive()
        {
            return Query("SELECT Model FROM Win32_DiskDrive").Select(o => new DiskDrive { Model = o["Model"] as string }).ToList();
        }

        /// <summary>
        /// 枚举处理器(Win32_Processor)
        /// </summary>
        public static IEnumerable<Processor> EnumerateProcessor()
        {
            return Query("SELECT ProcessorId FROM Win32_Processor").Select(o => new Processor { ID = o["ProcessorId"] as string }).ToList();
        }

        private static IEnumerable<ManagementBaseObject> Query(string wql)
        {
            using (var searcher = new ManagementObjectSearcher(wql))
            {
                return searcher.Get().Cast<ManagementBaseObject>().ToList();
            }
        }
    }
}
