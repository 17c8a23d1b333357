using Abp.Domain.Entities;

namespace Mirero.Saas.Authorization.Roles
{
    /// <summary>
    /// 角色
    /// </summary>
    public class Role : Entity
    {
    }
}
