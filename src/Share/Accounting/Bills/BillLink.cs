/*
 * One row links an upper bill to a lower bill, each given by its BillType number and its bill id.
 */
using Abp.Domain.Entities;

namespace Saas.Accounting.Domain.Share.Entitys.Bills
{
    /// <summary>
    /// 单据上下游关系表
    /// </summary>
    public class BillLink : Entity
    {
        public virtual int UpperBillType { get; set; }

        public virtual int UpperBillId { get; set; }

        public virtual int LowerBillType { get; set; }

        public virtual int LowerBillId { get; set; }
    }
}
