/*
 * Stored configuration row: the int Id from Entity plus one string Value.
 */
using Abp.Domain.Entities;

namespace Saas.Entitys
{
    /// <summary>
    /// 配置表
    /// </summary>
    public class MgfConfigureEntity : Entity
    {
        public virtual string Value { get; set; }
    }
}
