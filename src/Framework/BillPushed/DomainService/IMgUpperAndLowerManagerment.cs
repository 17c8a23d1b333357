/*
 * Declares the domain service that, from bill names and one bill id, returns the downstream or
 * upstream bills linked to that bill.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Abp.Domain.Services;
using Saas.BillPushed.Domain;

namespace Mirero.Saas.BillPushed.Domain
{
    /// <summary>
    /// 单据上下游领域服务
    /// </summary>
    public interface IMgUpperAndLowerManagerment : IDomainService
    {
        Task<List<LinkDownBase>> GetLowerReachesAsync(string sourceName, int sourceId, List<string> targetNames);

        Task<List<LinkUpBase>> GetUpperReachesAsync(List<string> sourceNames, int targetId, string targetName);
    }
}
