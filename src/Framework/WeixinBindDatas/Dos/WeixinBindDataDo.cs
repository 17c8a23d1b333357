using Saas.Entitys;

namespace Mirero.Framework.WeixinBindDatas.Dos
{
    /// <summary>
    /// 微信绑定数据
    /// </summary>
    public class WeixinBindDataDo : WeixinBindData
    {
    }
}
