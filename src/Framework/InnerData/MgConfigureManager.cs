/*
 * Updates the Value of one stored configuration entry. UpdateAsync loads the entity by the Do's
 * Id, copies only Value onto it, and returns the Do it was given, or null when the load yields
 * null.
 */
using System;
using Abp.Domain.Repositories;
using Mirero.SaasCore.ProcessConfs;
using Mirero.Saas.Timing;
using Saas.Dos;
using Saas.InnerData;
using System.Threading.Tasks;
using Abp.Domain.Uow;
using Saas.Entitys;
using Saas.Domain.Services;

namespace Mirero.Framework.InnerData
{
#pragma warning disable CS1591 // 缺少对公共可见类型或成员的 XML 注释
    /// <summary>
    /// 配置管理领域服务
    /// </summary>
    public class MgConfigureManager : SaasDomainServiceBase, IMgConfigureManager
    {


        /// <summary>
        /// 仓储
        /// </summary>
        protected readonly IRepository<MgfConfigureEntity, int> _repository;


        /// <param name="repository"></param>
        public MgConfigureManager(IRepository<MgfConfigureEntity, int> repository)
        {
            _repository = repository;

        }


        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityDo"></param>
        /// <returns></returns>
        public async virtual Task<MgConfigureDo> UpdateAsync(MgConfigureDo entityDo)
        {
            var info = await _repository.GetAsync(entityDo.Id);
            if (info == null)
            {
                return null;
            }
            // Only Value is copied and every other field on entityDo is ignored. The returned
            // object is entityDo, not the loaded entity.
            info.Value = entityDo.Value;

            return entityDo;
        }
    }
#pragma warning restore CS1591 // 缺少对公共可见类型或成员的 XML 注释

}
