/*
 * Answers binding queries by handing the predicate unchanged to the ABP repository's
 * GetAllListAsync, so the result is every stored WeixinBindData row it matches, with no ordering
 * or paging added here. A new instance is built on each resolve, around the repository the
 * container supplies.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Abp.Dependency;
using Abp.Domain.Repositories;
using Saas.Entitys;

namespace Mirero.Framework.WeixinBindDatas.Repositories
{
    /// <summary>
    /// 微信绑定表查询仓储，读取数据存储中的绑定表
    /// </summary>
    public class WeixinBindDataDapperRepository : IWeixinBindDataDapperRepository, ITransientDependency
    {
        private readonly IRepository<WeixinBindData, int> _repository;

        public WeixinBindDataDapperRepository(IRepository<WeixinBindData, int> repository)
        {
            _repository = repository;
        }

        public Task<List<WeixinBindData>> GetAllAsync(Expression<Func<WeixinBindData, bool>> predicate)
        {
            return _repository.GetAllListAsync(predicate);
        }
    }
}
