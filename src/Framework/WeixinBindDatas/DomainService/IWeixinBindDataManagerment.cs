/*
 * Declares the domain service that creates, changes and removes WeChat bindings, either by record
 * id or by tenant and user, where the tenant id may be null.
 */
using System.Threading.Tasks;
using Abp.Domain.Services;
using Mirero.Framework.WeixinBindDatas.Dos;
using Saas.Entitys;

namespace Mirero.Framework.WeixinBindDatas.DomainService
{
    /// <summary>
    /// 微信绑定表领域服务
    /// </summary>
    public interface IWeixinBindDataManagerment : IDomainService
    {
        Task<WeixinBindDataDo> CreateAsync(WeixinBindDataDo entityDo);

        Task<WeixinBindDataDo> UpdateAsync(WeixinBindDataDo entityDo);

        Task DeleteAsync(int id);

        Task DeleteUserWeixinDataAsync(int? tenantId, int userId);

        Task<WeixinBindData> GetUserBindDataAsync(int? tenantId, int userId);

        Task UntieWeChatAsync(int userId);
    }
}
