using Saas.InnerData.BillInformation;

namespace Saas.InnerData
{
    /// <summary>
    /// 单据基础信息
    /// </summary>
    public interface IBillInformation
    {
        /// <summary>
        /// 按单据名称获取，没有时返回 null
        /// </summary>
        BillInformationEntity GetByBillName(string billName);
    }
}
