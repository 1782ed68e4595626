namespace Us.FrameWork
{
    /// <summary>
    /// 服务接口：每个实体服务的列表、取实体、添加、修改
    /// </summary>
    /// <typeparam name="T">实体类型</typeparam>
    public interface IService<T>
    {
        /// <summary>
        /// 取列表（分页）
        /// </summary>
        int GetList(T entity, ref PaginationPage pPage);

        /// <summary>
        /// 用实体取实体
        /// </summary>
        T GetEntityByEntity(T entity);

        /// <summary>
        /// 用实体取实体（SQL）
        /// </summary>
        T GetEntityByEntitySQL(T entity);

        /// <summary>
        /// 添加实体
        /// </summary>
        int AddByEntity(T entity);

        /// <summary>
        /// 修改实体
        /// </summary>
        int UpdateByEntity(T entity);
    }
}
