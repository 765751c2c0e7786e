/*
 * Bit flags describing how a symbol is used implicitly, and whether that usage also covers its
 * members.
 */
using System;

namespace Prilarex.Annotations
{
    [Flags]
    public enum ImplicitUseKindFlags
    {
        /// <summary>
        /// Default combines bits 1, 2 and 4 into 7, so it never includes
        /// InstantiatedNoFixedConstructorSignature.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access = 1,
        Assign = 2,
        InstantiatedWithFixedConstructorSignature = 4,
        InstantiatedNoFixedConstructorSignature = 8
    }

    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default = Itself,
        Itself = 1,
        Members = 2,
        /// <summary>
        /// Equals 3, covering both the type itself and its members.
        /// </summary>
        WithMembers = Itself | Members
    }
}
