/*
 * Declares tenant lookups by name and by id; per the tests, an unknown name makes MgGet and
 * MgGetAsync throw AbpException, and makes the OrNull forms return null.
 */
using System.Threading.Tasks;
using Abp.Dependency;
using Abp.MultiTenancy;

namespace Mirero.Saas.MultiTenancy
{
    /// <summary>
    /// 按名称或Id查找租户的缓存
    /// </summary>
    public interface IMgTenantCache : ITransientDependency
    {
        TenantCacheItem MgGet(string name);

        TenantCacheItem MgGetOrNull(string name);

        Task<TenantCacheItem> MgGetAsync(string name);

        Task<TenantCacheItem> MgGetOrNullAsync(string name);

        Task<TenantCacheItem> GetOrNullAsync(int tenantId);
    }
}
