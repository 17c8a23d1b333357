/*
 * Reads BillLink rows through the ABP repository and projects each one onto the far end of its
 * link: downstream queries return lower bills and upstream queries return upper bills. Both filter
 * inside the repository predicate, so when nothing matches the result is an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Abp.Dependency;
using Abp.Domain.Repositories;
using Saas.Accounting.Domain.Share.Entitys.Bills;
using Saas.BillPushed.Domain;

namespace Saas.BillPushed.Service.Repositories
{
    /// <summary>
    /// 单据上下游关系查询仓储，读取数据存储中的关系表
    /// </summary>
    public class LinkDownDapperRepository : ILinkDownDapperRepository, ITransientDependency
    {
        private readonly IRepository<BillLink> _repository;

        public LinkDownDapperRepository(IRepository<BillLink> repository)
        {
            _repository = repository;
        }

        public async Task<List<LinkDownBase>> GetAllLinkDownAsync(int upperType, int sourceId, int lowerType)
        {
            var links = await _repository.GetAllListAsync(l => l.UpperBillType == upperType && l.UpperBillId == sourceId && l.LowerBillType == lowerType);
            // Example: for links 1/10→2/20, 1/10→3/30 and 1/10→2/21, the call with upperType 1,
            // sourceId 10 and lowerType 2 yields (2,20) and (2,21).
            return links.Select(l => new LinkDownBase { BillType = l.LowerBillType, BillId = l.LowerBillId }).ToList();
        }

        public async Task<List<LinkUpBase>> GetAllLinkUpAsync(int upperType, int lowerType, int targetId)
        {
            // The target's type and id and the upper type are fixed, so every upper bill of that
            // type linked to the target comes back.
            var links = await _repository.GetAllListAsync(l => l.UpperBillType == upperType && l.LowerBillType == lowerType && l.LowerBillId == targetId);
            return links.Select(l => new LinkUpBase { BillType = l.UpperBillType, BillId = l.UpperBillId }).ToList();
        }
    }
}
