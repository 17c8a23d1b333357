/*
 * Ticket row with a used flag and a nullable time of use.
 */
using System;
using Abp.Domain.Entities;

namespace Saas.Entitys
{
    /// <summary>
    /// 微信授权码表
    /// </summary>
    public class WeixinTicketData : Entity
    {
        public virtual bool IsUsed { get; set; }

        public virtual DateTime? UsedTime { get; set; }
    }
}
