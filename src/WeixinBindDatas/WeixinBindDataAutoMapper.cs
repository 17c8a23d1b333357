/*
 * Declares two-way AutoMapper maps between WeixinBindDataDo and WeixinBindData, so either type
 * maps to the other with members matched by name.
 */
using AutoMapper;
using Mirero.Framework.WeixinBindDatas;
using Mirero.Framework.WeixinBindDatas.Dos;
using Saas.Dos;
using Saas.Entitys;

namespace Mirero.WeixinBindDatas
{
#pragma warning disable CS1591 // 缺少对公共可见类型或成员的 XML 注释

    /// <summary>
    /// 微信绑定基础数据映射器
    /// </summary>
    public class WeixinBindDataAutoMapper : Profile
    {
        public WeixinBindDataAutoMapper()
        {
            CreateMap<WeixinBindDataDo, WeixinBindData>();
            CreateMap<WeixinBindData, WeixinBindDataDo>();
        }
    }
#pragma warning restore CS1591 // 缺少对公共可见类型或成员的 XML 注释
}
