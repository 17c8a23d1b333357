using System;
using Abp.Dependency;

namespace Mirero.Saas.Timing
{
    /// <summary>
    /// 应用时间
    /// </summary>
    public class AppTimes : ISingletonDependency
    {
        /// <summary>
        /// 启动时间
        /// </summary>
        public DateTime StartupTime { get; set; }
    }
}
