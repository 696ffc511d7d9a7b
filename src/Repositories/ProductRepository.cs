/*
 * Queries products through the injected context and returns materialised lists, filtered either by
 * tag name or by a non-empty description.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TestingEf.Data.Entities;

namespace TestingEf.Data.Repositories
{
    public class ProductRepository
    {
        private IMyAppContext _context;
        public ProductRepository(IMyAppContext context)
        {
            _context = context;
        }

        public IEnumerable<Product> GetProductsByTagName(string tagName, bool loadProductTags)
        {
            IQueryable<Product> query;

            if (loadProductTags)
            {
                // Eagerly loads each product's links and their tags in the same query.
                query = _context.Products.Include("ProductTags.Tag");
            }
            else
            {
                query = _context.Products.AsQueryable();
            }

            // The filter runs in both cases; the flag only decides whether the results carry their
            // loaded tags.
            return query.Where(x => x.ProductTags.Any(pt => pt.Tag.Name == tagName)).ToList();
        }

        public IEnumerable<Product> GetProductsWithDescriptions()
        {
            return (from x in _context.Products where !string.IsNullOrEmpty(x.Description) select x).ToList();
        }
    }
}
