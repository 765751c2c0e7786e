/*
 * An empty class with only a parameterless constructor and no members.
 */
namespace Prilarex.Models
{
    public class NewModelFake2
    {
        public NewModelFake2()
        {
        }
    }
}
