/*
 * WeChat binding row: an open id and an app id tied to a user and to a tenant, which may be null,
 * with the user's and tenant's names stored alongside.
 */
using Abp.Domain.Entities;

namespace Saas.Entitys
{
    /// <summary>
    /// 微信绑定表
    /// </summary>
    public class WeixinBindData : Entity
    {
        public virtual int? TenantId { get; set; }

        public virtual int UserId { get; set; }

        public virtual string UserName { get; set; }

        public virtual string TenantName { get; set; }

        public virtual string WxOpenId { get; set; }

        public virtual string WxAppId { get; set; }
    }
}
