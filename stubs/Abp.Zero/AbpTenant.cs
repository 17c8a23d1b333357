// Stand-in for ABP Zero's tenant entity (ABP Zero is not served): only the members this project calls.
using Abp.Domain.Entities;

namespace Abp.MultiTenancy
{
    public abstract class AbpTenant<TUser> : Entity
    {
        protected AbpTenant()
        {
        }

        protected AbpTenant(string tenancyName, string name)
        {
            TenancyName = tenancyName;
            Name = name;
        }

        public virtual string TenancyName { get; set; }

        public virtual string Name { get; set; }
    }
}
