/*
 * Entity Framework context over product, tag and product-tag sets; each constructor picks a
 * connection source and turns lazy loading off.
 */
using System.Data.Entity;

namespace TestingEf.Data.Entities
{
    /// <summary>
    /// Unit of Work
    /// </summary>
    public class MyAppContext : DbContext, IMyAppContext
    {
        public MyAppContext() : base("name=MyAppContext")
        {
            Configuration.LazyLoadingEnabled = false;
        }

        public MyAppContext(string nameOrConnectionString) : base(nameOrConnectionString)
        {
            Configuration.LazyLoadingEnabled = false;
        }

        /// <summary>
        /// Passing true makes the context own the connection and dispose of it along with itself.
        /// </summary>
        public MyAppContext(System.Data.Common.DbConnection connection) : base(connection, true)
        {
            Configuration.LazyLoadingEnabled = false;
        }

        public IDbSet<Product> Products { get; set; }
        public IDbSet<ProductTag> ProductTags { get; set; }
        public IDbSet<Tag> Tags { get; set; }
    }

}
