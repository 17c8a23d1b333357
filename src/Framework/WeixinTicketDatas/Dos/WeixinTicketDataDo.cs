using Saas.Entitys;

namespace Mirero.Framework.WeixinTicketDatas.Dos
{
    /// <summary>
    /// 微信授权码数据
    /// </summary>
    public class WeixinTicketDataDo : WeixinTicketData
    {
    }
}
