/*
 * The four condition kinds an assertion can check, numbered zero through three.
 */
namespace Prilarex.Annotations
{
    public enum AssertionConditionType
    {
        IS_TRUE = 0,
        IS_FALSE = 1,
        IS_NULL = 2,
        IS_NOT_NULL = 3
    }
}
