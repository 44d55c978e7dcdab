/*
 * Wraps one Entity Framework context for a single entity type T to insert, update, delete, filter
 * and page rows. Every method shares the db instance, so entities attached by one call stay
 * tracked for later calls on the same helper. Add, Update and Delete each commit at once through
 * SaveChanges.
 */
using System;
using System.Linq;
using TMS.Core.DataService;
using System.Linq.Expressions;

namespace TMS.Core.Common
{
    /// <summary>
    /// EF的帮助类
    /// </summary>
    public class EFHelper<T>where T:class
    {
        /// <summary>
        /// Created with the helper and never replaced, so its change tracking lasts as long as this
        /// object.
        /// </summary>
        Entities db = new Entities();
        /// <summary>
        /// 添加数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public T AddEntities(T entity)
        {
            db.Entry(entity).State = System.Data.Entity.EntityState.Added;
            db.SaveChanges();
            return entity;
        }
        /// <summary>
        /// 修改数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool UpdateEntities(T entity)
        {
            // Attaching first lets a detached entity be tracked, so its state can be set to
            // Modified and all its properties written back.
            db.Set<T>().Attach(entity);
            db.Entry(entity).State = System.Data.Entity.EntityState.Modified;
            return db.SaveChanges()>0;
        }
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool DeleteEntities(T entity)
        {
            db.Set<T>().Attach(entity);
            db.Entry(entity).State = System.Data.Entity.EntityState.Deleted;
            return db.SaveChanges() > 0;
        }
        /// <summary>
        /// 加载集合
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public IQueryable<T> LoadEntities(Func<T, bool> where)
        {
            // Because where is a Func, this Where binds to the in-memory Enumerable version, so
            // rows are filtered as objects and AsQueryable only wraps the result.
            return db.Set<T>().Where(where).AsQueryable();
        }
        /// <summary>
        /// 支持分页排序的模型
        /// </summary>
        /// <typeparam name="S"></typeparam>
        /// <param name="where"></param>
        /// <param name="pageSize"></param>
        /// <param name="pageIndex"></param>
        /// <param name="total"></param>
        /// <param name="orderBy"></param>
        /// <param name="isAsc"></param>
        /// <returns></returns>
        public IQueryable<T> LoadPagerEntities<S>(Func<T,bool> where,int pageSize,int pageIndex,out int total,Func<T,S> orderBy,bool isAsc)
        {
            var temp = db.Set<T>().Where(where);
            // total counts every match before Skip and Take, so it is the full result size, not
            // the page size.
            total = temp.Count();
            if (isAsc)
            {
                // pageIndex starts at 1: with pageSize 10 and pageIndex 3, 20 rows are skipped and
                // rows 21 to 30 are taken.
                temp = temp.OrderBy(orderBy).Skip(pageSize * (pageIndex - 1)).Take(pageSize).AsQueryable();
            }
            else
            {
                temp = temp.OrderByDescending(orderBy).Skip(pageSize * (pageIndex - 1)).Take(pageSize).AsQueryable();
            }

            return temp.AsQueryable();
        }
    }
}
