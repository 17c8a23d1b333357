/*
 * An upstream bill found by a link query: its type and id.
 */
namespace Saas.BillPushed.Domain
{
    /// <summary>
    /// 上游单据
    /// </summary>
    public class LinkUpBase
    {
        public int BillType { get; set; }

        public int BillId { get; set; }
    }
}
