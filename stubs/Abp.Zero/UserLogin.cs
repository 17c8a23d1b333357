// Stand-in for ABP Zero's external login entity (ABP Zero is not served): only the members this project calls.
using Abp.Domain.Entities;

namespace Abp.Authorization.Users
{
    public class UserLogin : Entity<long>, IMayHaveTenant
    {
        public virtual int? TenantId { get; set; }

        public virtual long UserId { get; set; }

        public virtual string LoginProvider { get; set; }

        public virtual string ProviderKey { get; set; }
    }
}
