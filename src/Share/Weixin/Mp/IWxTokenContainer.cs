namespace Saas.Weixin.Mp
{
    /// <summary>
    /// 微信令牌容器
    /// </summary>
    public interface IWxTokenContainer
    {
        /// <summary>
        /// 默认公众号 AppId，由宿主在启动时设置
        /// </summary>
        string DefaultAppId { get; set; }
    }
}
