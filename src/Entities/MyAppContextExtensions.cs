/*
 * Adds eager loading of navigation paths to IDbSet, which has no Include; only sets that are real
 * DbSet instances get the paths applied.
 */
using System.Data.Entity;
using System.Linq;

namespace TestingEf.Data.Entities
{
    public static class MyAppContextExtensions
    {
        /// <summary>
        /// Workaround for no DbSet.Include
        /// </summary>
        public static IQueryable<T> Include<T>(this IDbSet<T> dbSet, params string[] includes) where T : class
        {
            if (dbSet is DbSet<T>)
            {
                var dbQuery = dbSet as System.Data.Entity.Infrastructure.DbQuery<T>;

                foreach (var include in includes)
                {
                    dbQuery = dbQuery.Include(include);
                }

                return dbQuery;
            }

            // Other IDbSet implementations are returned as they are, and the requested paths are
            // not applied.
            return dbSet;
        }
    }
}
