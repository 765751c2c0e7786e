/*
 * Bit flags for how code uses a collection; UpdatedContent sets bit 4 on top of
 * ModifyExistingContent.
 */
using System;

namespace Prilarex.Annotations
{
    [Flags]
    public enum CollectionAccessType
    {
        None = 0,
        Read = 1,
        ModifyExistingContent = 2,
        UpdatedContent = ModifyExistingContent | 4
    }
}
