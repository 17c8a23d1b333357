/*
 * Generic base for domain services that create, change and delete one entity type through the
 * repository they receive. The constraint TEntityDo : TEntity lets a data object such as
 * WeixinBindDataDo stand in wherever its entity is expected.
 */
using Abp.Domain.Entities;
using Abp.Domain.Repositories;

namespace Saas.Domain.Services
{
    /// <summary>
    /// 增删改领域服务基类
    /// </summary>
    public abstract class DomainServiceBaseCud<TEntity, TEntityDo, TPrimaryKey> : SaasDomainServiceBase
        where TEntity : class, IEntity<TPrimaryKey>
        where TEntityDo : TEntity
    {
        /// <summary>
        /// 仓储
        /// </summary>
        protected readonly IRepository<TEntity, TPrimaryKey> _repository;

        protected DomainServiceBaseCud(IRepository<TEntity, TPrimaryKey> repository)
        {
            _repository = repository;
        }
    }
}
