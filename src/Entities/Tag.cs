/*
 * Tag entity whose ProductTags links start as an empty set, so they are non-null on a new tag.
 */
using System;
using System.Collections.Generic;

namespace TestingEf.Data.Entities
{
    public class Tag
    {
        public Tag()
        {
            this.ProductTags = new HashSet<ProductTag>();
        }

        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public System.DateTime CreatedDate { get; set; }

        public virtual ICollection<ProductTag> ProductTags { get; set; }
    }
}
