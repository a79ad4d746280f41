/*
 * Typed Clone that still satisfies the non-generic System.ICloneable contract.
 */
using System;

namespace NorraLio.Lib.Interfaces
{
    public interface ICloneable<T> : ICloneable
        where T : ICloneable<T>
    {
        T Clone();
    }
}
