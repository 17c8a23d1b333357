/*
 * Declares the domain service that creates, updates and deletes WeChat ticket records, plus
 * IsUsedAsync, which takes a ticket data object and returns a Task with no result.
 */
using System.Threading.Tasks;
using Abp.Domain.Services;
using Mirero.Framework.WeixinTicketDatas.Dos;

namespace Mirero.Framework.WeixinTicketDatas.DomainService
{
    /// <summary>
    /// 微信授权码领域服务
    /// </summary>
    public interface IWeixinTicketDataManagerment : IDomainService
    {
        Task<WeixinTicketDataDo> CreateAsync(WeixinTicketDataDo entityDo);

        Task<WeixinTicketDataDo> UpdateAsync(WeixinTicketDataDo entityDo);

        Task DeleteAsync(int id);

        Task IsUsedAsync(WeixinTicketDataDo entityDo);
    }
}
