/*
 * A pie record with a decimal price, stock and weekly-highlight flags, and both a CategoryId and a
 * Category reference.
 */
namespace Prilarex.Models
{
    public class Pie
    {
        public int PieId { get; set; }
        public string Name { get; set; }
        public string ShortDescription { get; set; }
        public string LongDescription { get; set; }
        public string AllergyInformation { get; set; }
        public decimal Price { get; set; }
        public string ImageUrl { get; set; }
        public string ImageThumbnailUrl { get; set; }
        public bool IsPieOfTheWeek { get; set; }
        public bool InStock { get; set; }
        public int CategoryId { get; set; }
        /// <summary>
        /// Nothing here keeps Category in step with CategoryId.
        /// </summary>
        public Category Category { get; set; }
    }
}
