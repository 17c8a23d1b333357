/*
 * Tenant entity for the application, extending ABP's AbpTenant<User> with a trial flag and a
 * nullable UTC subscription end time.
 */
using System;
using Abp.Runtime.Validation;
using Abp.Extensions;
using Mirero.Saas.Authorization.Users;
using Abp.MultiTenancy;

namespace Mirero.Saas.MultiTenancy
{
    /// <summary>
    /// 账套
    /// </summary>
    public class Tenant : AbpTenant<User>
    {
        /// <summary>
        /// Builds a Tenant with TenancyName and Name left unset.
        /// </summary>
        public Tenant()
        {

        }

        /// <param name="tenancyName"></param>
        /// <param name="name"></param>
        public Tenant(string tenancyName, string name)
            : base(tenancyName, name)
        {

        }

        /// <summary>
        /// 是否试用者
        /// </summary>
        public virtual bool IsInTrialPeriod { get; set; }

        /// <summary>
        /// 订阅结束utc时间
        /// </summary>
        public virtual DateTime? SubscriptionEndUtc { get; set; }
    }
}
