/*
 * Registered as a singleton, so one DefaultAppId value is shared by everything that resolves it.
 */
using Abp.Dependency;

namespace Saas.Weixin.Mp
{
    /// <summary>
    /// 微信令牌容器
    /// </summary>
    public class WxTokenContainer : IWxTokenContainer, ISingletonDependency
    {
        public string DefaultAppId { get; set; }
    }
}
