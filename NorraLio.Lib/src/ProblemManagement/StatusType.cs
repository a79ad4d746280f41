/*
 * Status values, numbered implicitly from Ok as 0 onward.
 */
namespace NorraLio.Lib.ProblemManagement
{
    public enum StatusType
    {
        Ok,
        Error,
        Warning,
        ReadyToWork,
        Unknown
    }
}
