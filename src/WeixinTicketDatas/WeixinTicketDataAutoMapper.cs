/*
 * Declares two-way AutoMapper maps between WeixinTicketDataDo and WeixinTicketData, so either type
 * maps to the other with members matched by name.
 */
using AutoMapper;
using Mirero.Framework.WeixinTicketDatas;
using Mirero.Framework.WeixinTicketDatas.Dos;
using Saas.Dos;
using Saas.Entitys;

namespace Mirero.WeixinTicketDatas
{
#pragma warning disable CS1591 // 缺少对公共可见类型或成员的 XML 注释

    /// <summary>
    /// 微信授权码参数映射
    /// </summary>
    public class WeixinTicketDataAutoMapper : Profile
    {
        public WeixinTicketDataAutoMapper()
        {
            CreateMap<WeixinTicketDataDo, WeixinTicketData>();
            CreateMap<WeixinTicketData, WeixinTicketDataDo>();
        }
    }
#pragma warning restore CS1591 // 缺少对公共可见类型或成员的 XML 注释
}
