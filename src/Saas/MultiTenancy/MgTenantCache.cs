/*
 * Adds lookups of tenants by display Name on top of ABP's TenantCache, which looks tenants up by
 * id and by tenancy name. A name is first mapped to a tenant id through the tenant-by-name cache,
 * and a cache miss is filled from the tenant table in the host context. The id is then resolved to
 * a TenantCacheItem through the base id cache. The Get variants throw when no tenant matches, and
 * the OrNull variants return null.
 */
using System;
using System.Threading.Tasks;
using Abp;
using Abp.Domain.Repositories;
using Abp.Domain.Uow;
using Abp.Runtime.Caching;
using Abp.MultiTenancy;
using Saas.InnerData;
using Mirero.Saas.Authorization.Users;

namespace Mirero.Saas.MultiTenancy
{
#pragma warning disable CS1591 // 缺少对公共可见类型或成员的 XML 注释
    public class MgTenantCache : TenantCache<Tenant, User>, IMgTenantCache
    {
        private readonly ICacheManager _cacheManager;
        private readonly IRepository<Tenant> _tenantRepository;

        private readonly IUnitOfWorkManager _unitOfWorkManager;

        public MgTenantCache(ICacheManager cacheManager, IRepository<Tenant> tenantRepository
            , IUnitOfWorkManager unitOfWorkManager) : base(cacheManager, tenantRepository, unitOfWorkManager)

        {
            _cacheManager = cacheManager;
            _tenantRepository = tenantRepository;
            _unitOfWorkManager = unitOfWorkManager;
        }
        public virtual TenantCacheItem MgGet(string name)
        {
            var tenantCacheItem = MgGetOrNull(name);
            if (tenantCacheItem == null)
            {
                throw new AbpException("There is no tenant with given tenancy name: " + name);
            }

            return tenantCacheItem;
        }

        public virtual TenantCacheItem MgGetOrNull(string name)
        {
            // The key is the lowercased name, so names that differ only in case share one cached
            // id, taken from whichever spelling missed first. This is the same cache the base
            // class keys by tenancy name. A null name throws here.
            var tenantId = _cacheManager.GetTenantByNameCache().Get(
                name.ToLowerInvariant(),
                () => MgGetTenantOrNull(name)?.Id
            );

            if (tenantId == null)
            {
                return null;
            }

            // The base Get turns the id into the full cached tenant item.
            return Get(tenantId.Value);

        }
        public virtual async Task<TenantCacheItem> MgGetAsync(string name)
        {
            var tenantCacheItem = await MgGetOrNullAsync(name).ConfigureAwait(false);
            if (tenantCacheItem == null)
            {
                throw new AbpException("There is no tenant with given tenancy name: " + name);
            }

            return tenantCacheItem;
        }

        public virtual async Task<TenantCacheItem> MgGetOrNullAsync(string name)
        {
            // Async version of MgGetOrNull, with the same key rule.
            var tenantId = await _cacheManager.GetTenantByNameCache().GetAsync(
                name.ToLowerInvariant(),
                async key => (await MgGetTenantOrNullAsync(name).ConfigureAwait(false))?.Id
            ).ConfigureAwait(false);

            if (tenantId == null)
            {
                return null;
            }

            return await GetAsync(tenantId.Value).ConfigureAwait(false);
        }
        protected virtual Tenant MgGetTenantOrNull(string name)
        {
            return _unitOfWorkManager.WithUnitOfWork(() =>
            {
                // Uses the host context so the query is not limited to the current tenant.
                using (_unitOfWorkManager.Current.SetTenantId(null))
                {
                    // Matches on Name, not TenancyName, and takes the first tenant if several
                    // share the name.
                    return _tenantRepository.FirstOrDefault(t => t.Name == name);
                }
            });
        }

        protected virtual async Task<Tenant> MgGetTenantOrNullAsync(string name)
        {
            return await _unitOfWorkManager.WithUnitOfWorkAsync(async () =>
            {
                using (_unitOfWorkManager.Current.SetTenantId(null))
                {
                    return await _tenantRepository.FirstOrDefaultAsync(t => t.Name == name).ConfigureAwait(false);
                }
            }).ConfigureAwait(false);
        }
    }
}
#pragma warning restore CS1591 // 缺少对公共可见类型或成员的 XML 注释
