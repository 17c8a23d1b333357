/*
 * Declares a query over WeChat bindings that returns every row matching an expression predicate as
 * a list.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Saas.Entitys;

namespace Mirero.Framework.WeixinBindDatas.Repositories
{
    /// <summary>
    /// 微信绑定表查询仓储
    /// </summary>
    public interface IWeixinBindDataDapperRepository
    {
        Task<List<WeixinBindData>> GetAllAsync(Expression<Func<WeixinBindData, bool>> predicate);
    }
}
