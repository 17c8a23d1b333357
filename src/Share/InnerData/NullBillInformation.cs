/*
 * Null object for IBillInformation: the single shared Instance returns null for every name.
 */
using Saas.InnerData.BillInformation;

namespace Saas.InnerData
{
    /// <summary>
    /// 不认识任何单据的单据基础信息
    /// </summary>
    public class NullBillInformation : IBillInformation
    {
        public static NullBillInformation Instance { get; } = new NullBillInformation();

        public BillInformationEntity GetByBillName(string billName)
        {
            return null;
        }
    }
}
