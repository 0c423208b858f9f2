/*
 * Comparison kinds for matching rows: six equality and ordering tests, then starts-with, ends-with
 * and contains tests, each followed by its negation.
 */
namespace Navgater
{
    /// <summary>
    /// 高亮行的比较条件。
    /// </summary>
    public enum EnumWhereType
    {
        Equal,
        UnEqual,
        More,
        MoreAndEqual,
        Less,
        LessAndEqual,
        StartWith,
        StartNoWith,
        EndWith,
        EndNoWith,
        Include,
        UnInclude
    }
}
