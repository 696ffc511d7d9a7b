/*
 * Product entity with an optional price, linked to tags through ProductTag rows.
 */
using System;
using System.Collections.Generic;

namespace TestingEf.Data.Entities
{
    public class Product
    {
        public Product()
        {
            // The empty set keeps ProductTags non-null on new products.
            this.ProductTags = new HashSet<ProductTag>();
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public Nullable<decimal> Price { get; set; }
        public DateTime CreatedDate { get; set; }

        public virtual ICollection<ProductTag> ProductTags { get; set; }
    }
}
