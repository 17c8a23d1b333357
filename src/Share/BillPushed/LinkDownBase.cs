/*
 * A downstream bill found by a link query: its type and id.
 */
namespace Saas.BillPushed.Domain
{
    /// <summary>
    /// 下游单据
    /// </summary>
    public class LinkDownBase
    {
        public int BillType { get; set; }

        public int BillId { get; set; }
    }
}
