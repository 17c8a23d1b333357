/*
 * Declares link queries over bill types and ids; the upstream query takes the target id last,
 * after both types.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Saas.BillPushed.Domain;

namespace Saas.BillPushed.Service.Repositories
{
    /// <summary>
    /// 单据上下游关系查询仓储
    /// </summary>
    public interface ILinkDownDapperRepository
    {
        Task<List<LinkDownBase>> GetAllLinkDownAsync(int upperType, int sourceId, int lowerType);

        Task<List<LinkUpBase>> GetAllLinkUpAsync(int upperType, int lowerType, int targetId);
    }
}
