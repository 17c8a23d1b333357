/*
 * Stores, edits and deletes Weixin authorization ticket rows in the host context, and marks a
 * ticket as used. CreateAsync, UpdateAsync and DeleteAsync switch the current unit of work to a
 * null tenant, so one must already be active. IsUsedAsync instead opens and saves its own unit of
 * work.
 */
using Abp.Domain.Repositories;
using Abp.Domain.Uow;
using System;
using System.Threading.Tasks;
using Mirero.Framework.WeixinTicketDatas.Dos;
using Saas.Entitys;

namespace Mirero.Framework.WeixinTicketDatas.DomainService
{
#pragma warning disable CS1591 // 缺少对公共可见类型或成员的 XML 注释
    /// <summary>
    /// 微信授权码领域服务
    /// </summary>
    public class WeixinTicketDataManagerment : IWeixinTicketDataManagerment
    {
        /// <summary>
        /// 仓储
        /// </summary>
        private readonly IRepository<WeixinTicketData, int> _repository;

        /// <summary>
        /// Used both to switch the tenant on the caller's unit of work and to open a new one in
        /// IsUsedAsync.
        /// </summary>
        private readonly IUnitOfWorkManager _unitOfWorkManager;
        public WeixinTicketDataManagerment(
            IRepository<WeixinTicketData, int> repository
            , IUnitOfWorkManager unitOfWorkManager
            )
        {
            _repository = repository;
            _unitOfWorkManager = unitOfWorkManager;
        }
        /// <summary>
        /// 新增
        /// </summary>
        /// <param name="entityDo"></param>
        /// <returns></returns>
        public async Task<WeixinTicketDataDo> CreateAsync(WeixinTicketDataDo entityDo)
        {
            // Inserts in the host context; the caller's unit of work decides when the insert is
            // committed.
            using (_unitOfWorkManager.Current.SetTenantId(null))
            {
                await _repository.InsertAndGetIdAsync(entityDo);
            }

            return entityDo;
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public async Task DeleteAsync(int id)
        {
            using (_unitOfWorkManager.Current.SetTenantId(null))
            {
                await _repository.DeleteAsync(id);
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="entityDo"></param>
        /// <returns></returns>
        public async Task<WeixinTicketDataDo> UpdateAsync(WeixinTicketDataDo entityDo)
        {
            using (_unitOfWorkManager.Current.SetTenantId(null))
            {
                await _repository.UpdateAsync(entityDo);
            }

            return entityDo;
        }

        /// <summary>
        /// 更新为已经使用
        /// </summary>
        /// <param name="entityDo"></param>
        /// <returns></returns>
        public async Task IsUsedAsync(WeixinTicketDataDo entityDo)
        {
            // The flags are set on the Do before saving, so the caller's object shows them even if
            // the save fails. UsedTime is local server time from DateTime.Now.
            entityDo.IsUsed = true;
            entityDo.UsedTime = DateTime.Now;
            // Uses its own unit of work with an explicit save, so the used flag is stored when the
            // call returns. Unlike the other methods, it sets no tenant.
            await _unitOfWorkManager.WithUnitOfWorkAsync(async () =>
            {
                await _repository.UpdateAsync(entityDo);
                await _unitOfWorkManager.Current.SaveChangesAsync();
            });
        }
    }
#pragma warning restore CS1591 // 缺少对公共可见类型或成员的 XML 注释
}
