/*
 * Maps a bill name to the BillType number that BillLink rows store.
 */
using Abp.Domain.Entities;

namespace Saas.InnerData.BillInformation
{
    /// <summary>
    /// 单据基础信息表
    /// </summary>
    public class BillInformationEntity : Entity
    {
        public virtual string BillName { get; set; }

        public virtual int BillType { get; set; }
    }
}
