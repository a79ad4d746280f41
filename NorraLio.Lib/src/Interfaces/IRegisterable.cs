/*
 * Declares a readable and writable RegKey string.
 */
namespace NorraLio.Lib.Interfaces
{
    public interface IRegisterable
    {
        string RegKey { get; set; }
    }
}
