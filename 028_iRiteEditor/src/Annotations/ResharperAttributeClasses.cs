// ReSharper disable CheckNamespace

using System;

namespace iRiteEditor.Annotations
{
    /// <summary>
    /// Flags: Default combines Access, Assign and fixed-constructor instantiation (1|2|4 = 7).
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags
    {
        Default                                         = Access | Assign | InstantiatedWithFixedConstructorSignature,
        Access                                          = 1,
        Assign                                          = 2,
        InstantiatedWithFixedConstructorSignature       = 4,
        InstantiatedNoFixedConstructorSignature         = 8,
    }

    /// <summary>
    /// WithMembers is 3, covering the type itself and its members.
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags
    {
        Default                                         = Itself,
        Itself                                          = 1,
        Members                                         = 2,
        WithMembers                                     = Itself | Members
    }
}
