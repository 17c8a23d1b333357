/*
 * Finds the bills linked downstream or upstream of one bill. Each method first turns every bill
 * name into a bill record through BillInformation, and throws as soon as a name is unknown. It
 * then asks the link repository once per name pairing and joins the rows in the order the names
 * were given. BillInformation starts as NullBillInformation.Instance and must be set to a working
 * source before these lookups can resolve any name.
 */
using Saas.BillPushed.Domain;
using Saas.BillPushed.Service.Repositories;
using Saas.InnerData;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Saas.InnerData.BillInformation;
using Saas.Domain.Services;
using Mirero.Saas.BillPushed.Domain;
using Saas.Entitys;
using Saas.Accounting.Domain.Share.Entitys.Bills;

namespace Mirero.Framework.BillPushed.DomainService
{
#pragma warning disable CS1591 // 缺失XML注释

    /// <summary>
    /// 单据上下游领域服务
    /// </summary>
    public class MgUpperAndLowerManagerment : IMgUpperAndLowerManagerment
    {
        /// <summary>
        /// One repository serves both directions: GetAllLinkDownAsync returns downstream rows and
        /// GetAllLinkUpAsync returns upstream rows.
        /// </summary>
        protected readonly ILinkDownDapperRepository _linkDownDapperRepository;

        public virtual IBillInformation       BillInformation { get; set; }
        public MgUpperAndLowerManagerment(
            ILinkDownDapperRepository linkDownDapperRepository
       
              )
        {

            _linkDownDapperRepository = linkDownDapperRepository;
            // Gives the settable property a non-null default, so calls made before it is replaced
            // reach an object rather than a null reference.
            BillInformation = NullBillInformation.Instance;
        }


        /// <summary>
        /// 获取下游单据信息
        /// </summary>
        /// <param name="sourceName"></param>
        /// <param name="sourceId"></param>
        /// <param name="targetNames"></param>
        /// <returns></returns>
        public async Task<List<LinkDownBase>> GetLowerReachesAsync(string sourceName, int sourceId, List<string> targetNames)
        {


            // The source bill is resolved once, before the loop, so an unknown source name throws
            // even when targetNames is empty.
            var Upper = BillInformation.GetByBillName(sourceName);
            if (Upper == null)
            {
                throw new Exception("该单据未拥有下游联系!\n请检查单据基础信息!");
            }

            var result = new List<LinkDownBase>() ;
            // Makes one repository call per target name, so a name listed twice is queried twice
            // and its rows appear twice. An empty list returns an empty result, and a null list
            // throws at the foreach.
            foreach (var item in targetNames)
            {
                var Low = BillInformation.GetByBillName(item);
                if (Low == null)
                {
                    throw new Exception("请检查下游单据基础信息!");
                }
                // Bill types, not names, are passed to the repository, and sourceId identifies the
                // upstream record.
                var linkdown = await _linkDownDapperRepository.GetAllLinkDownAsync(Upper.BillType, sourceId, Low.BillType);

                result.AddRange(linkdown);
            }

            return result;
        }


        /// <summary>
        /// 获取上游单据信息 结构
        /// </summary>
        /// <param name="sourceNames">上游单据集合</param>
        /// <param name="targetId">下游单据对应ID</param>
        /// <param name="targetName">下游单据名称</param>
        /// <returns></returns>
        public async Task<List<LinkUpBase>> GetUpperReachesAsync(List<string> sourceNames, int targetId, string targetName)
        {
            // The downstream bill is checked first, so an unknown targetName throws before any
            // source name is looked at.
            var Lower = BillInformation.GetByBillName(targetName);
            if (Lower == null)
            {
                throw new Exception("请检查下游单据基础信息!");
            }
            var result = new List<LinkUpBase>();
            // Rows are appended per source name in list order, and a failure on a later name
            // discards the rows already gathered.
            foreach (var item in sourceNames)
            {
                var Upper = BillInformation.GetByBillName(item);
                if (Upper == null)
                {
                    throw new Exception("请检查上游单据基础信息!");
                }
                // The argument order here is upper type, lower type, then id, unlike
                // GetAllLinkDownAsync.
                var linkup = await _linkDownDapperRepository.GetAllLinkUpAsync( Upper.BillType,Lower.BillType, targetId);

                result.AddRange(linkup);
            }
            return result;
        }
    }
#pragma warning restore CS1591 // 缺失XML注释
}
