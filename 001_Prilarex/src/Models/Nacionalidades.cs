/*
 * A pair of an integer Key with a string Value.
 */
namespace Prilarex.Models
{
    public class Nacionalidades
    {
        public Nacionalidades()
        {
        }

        public int Key { get; set; }
        public string Value { get; set; }
    }
}
