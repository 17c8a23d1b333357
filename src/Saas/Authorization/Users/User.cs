/*
 * User entity keyed by long; as IMayHaveTenant, a null TenantId marks a host user rather than a
 * tenant's, and UserStore is what fills NormalizedUserName.
 */
using Abp.Domain.Entities;

namespace Mirero.Saas.Authorization.Users
{
    /// <summary>
    /// 用户
    /// </summary>
    public class User : Entity<long>, IMayHaveTenant
    {
        public virtual int? TenantId { get; set; }

        public virtual string UserName { get; set; }

        public virtual string NormalizedUserName { get; set; }

        /// <summary>
        /// 中文名
        /// </summary>
        public virtual string UserChName { get; set; }
    }
}
