using Abp.AutoMapper;
using Abp.Dependency;
using Abp.Domain.Repositories;
using Abp.MemoryDb;
using Abp.MemoryDb.Repositories;
using Abp.Modules;

namespace Mirero.Saas
{
    /// <summary>
    /// 共享模块：AutoMapper 与内存数据库仓储
    /// </summary>
    [DependsOn(typeof(AbpAutoMapperModule), typeof(AbpMemoryDbModule))]
    public class SaasCoreShareModule : AbpModule
    {
        public override void Initialize()
        {
            // Singletons: a memory repository keeps its own id generator, so each table keeps one instance per repository type.
            IocManager.Register(typeof(IRepository<>), typeof(MemoryRepository<>), DependencyLifeStyle.Singleton);
            IocManager.Register(typeof(IRepository<,>), typeof(MemoryRepository<,>), DependencyLifeStyle.Singleton);
        }
    }
}
