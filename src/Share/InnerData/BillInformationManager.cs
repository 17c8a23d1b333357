/*
 * Looks bills up by exact name through the ABP repository; FirstOrDefault returns null when no row
 * matches and the first match when names repeat.
 */
using Abp.Dependency;
using Abp.Domain.Repositories;
using Saas.InnerData.BillInformation;

namespace Saas.InnerData
{
    /// <summary>
    /// 从单据基础信息表读取单据基础信息
    /// </summary>
    public class BillInformationManager : IBillInformation, ITransientDependency
    {
        private readonly IRepository<BillInformationEntity> _repository;

        public BillInformationManager(IRepository<BillInformationEntity> repository)
        {
            _repository = repository;
        }

        public BillInformationEntity GetByBillName(string billName)
        {
            return _repository.FirstOrDefault(b => b.BillName == billName);
        }
    }
}
