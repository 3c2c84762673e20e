/*
 * One category row from the categories route, linking TypeId, CategoryId and DivisionId; ToString
 * returns Composite, so string conversion shows that field rather than the separate names.
 */
using System;

namespace EvmeVik.Models
{
    public class VwProductCategory
    {
        public long TypeId { get; set; }
        public string Division { get; set; }
        public string Category { get; set; }
        public string Type { get; set; }
        public string Composite { get; set; }
        public long DivisionId { get; set; }
        public long CategoryId { get; set; }
        public long? TypeMasterCategoryId { get; set; }
        public bool? IsSecondHand { get; set; }

        public override string ToString()
        {
            return Composite;
        }
    }
}
