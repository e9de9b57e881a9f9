using System.Linq;

namespace Pelvavio.Services.Common
{
    /// <summary>
    /// The surface shared by the entity services.
    /// </summary>
    public interface IBaseService<T>
    {
        ServiceResult<IQueryable<T>> List();
        ServiceResult<T> Add(T model);
        ServiceResult<T> Update(T model);
        ServiceResult<int> Remove(T model);
    }
}
