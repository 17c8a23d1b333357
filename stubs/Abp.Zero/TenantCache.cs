// Stand-in for ABP Zero's tenant cache (ABP Zero is not served): reads tenants by id through an ABP cache.
using System.Threading.Tasks;
using Abp.Domain.Repositories;
using Abp.Domain.Uow;
using Abp.Runtime.Caching;

namespace Abp.MultiTenancy
{
    public class TenantCacheItem
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    public static class TenantCacheManagerExtensions
    {
        public static ITypedCache<string, int?> GetTenantByNameCache(this ICacheManager cacheManager)
        {
            return cacheManager.GetCache<string, int?>("AbpZeroTenantByNameCache");
        }
    }

    /// <summary>
    /// Unlike ABP Zero's TenantCache, this stub handles no entity change events, so a cached item
    /// stays in place after its tenant changes, and it offers no lookup by tenancy name.
    /// </summary>
    public class TenantCache<TTenant, TUser> where TTenant : AbpTenant<TUser>
    {
        private const string CacheName = "AbpZeroTenantCache";

        private readonly ICacheManager _cacheManager;
        private readonly IRepository<TTenant> _tenantRepository;
        private readonly IUnitOfWorkManager _unitOfWorkManager;

        public TenantCache(ICacheManager cacheManager, IRepository<TTenant> tenantRepository, IUnitOfWorkManager unitOfWorkManager)
        {
            _cacheManager = cacheManager;
            _tenantRepository = tenantRepository;
            _unitOfWorkManager = unitOfWorkManager;
        }

        public virtual TenantCacheItem Get(int tenantId)
        {
            var item = _cacheManager.GetCache<int, TenantCacheItem>(CacheName).Get(tenantId, () => _unitOfWorkManager.WithUnitOfWork(() =>
            {
                using (_unitOfWorkManager.Current.SetTenantId(null))
                {
                    return ToItem(_tenantRepository.FirstOrDefault(tenantId));
                }
            }));
            return item ?? throw new AbpException("There is no tenant with given id: " + tenantId);
        }

        public virtual async Task<TenantCacheItem> GetAsync(int tenantId)
        {
            return await GetOrNullAsync(tenantId) ?? throw new AbpException("There is no tenant with given id: " + tenantId);
        }

        public virtual Task<TenantCacheItem> GetOrNullAsync(int tenantId)
        {
            return _cacheManager.GetCache<int, TenantCacheItem>(CacheName).GetAsync(tenantId, () => _unitOfWorkManager.WithUnitOfWorkAsync(async () =>
            {
                using (_unitOfWorkManager.Current.SetTenantId(null))
                {
                    return ToItem(await _tenantRepository.FirstOrDefaultAsync(tenantId));
                }
            }));
        }

        private static TenantCacheItem ToItem(TTenant tenant)
        {
            // Copies only Id and Name; ABP Zero's cache item carries more tenant fields.
            return tenant == null ? null : new TenantCacheItem { Id = tenant.Id, Name = tenant.Name };
        }
    }
}
