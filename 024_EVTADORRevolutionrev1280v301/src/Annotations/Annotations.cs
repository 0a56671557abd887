using System;

#pragma warning disable 1591
// ReSharper disable UnusedMember.Global
// ReSharper disable MemberCanBePrivate.Global
// ReSharper disable UnusedAutoPropertyAccessor.Global
// ReSharper disable IntroduceOptionalParameters.Global
// ReSharper disable MemberCanBeProtected.Global
// ReSharper disable InconsistentNaming

namespace EVTADOR.Revolution.rev1280.v301.Annotations {
    /// <summary>
    /// Indicates the usage intent of an entity, i.e. whether the target entity is.
    /// Implicit (used by runtime environment) or Explicitly (used explicitly by programmer/complier).
    /// </summary>
    [Flags]
    public enum ImplicitUseTargetFlags {
        /// <summary>
        /// Default refers to Itself, which is declared after it. This is legal in C# because enum
        /// members are constants.
        /// </summary>
        Default = Itself,
        Itself = 1,
        /// <summary>Indicates implicit assignment or instantiation of (props or members of) the marked type.</summary>
        Members = 2,
        /// <summary>Indicates implicit instantiation of the marked type .</summary>
        WithMembers = Itself | Members
    }

    /// <summary>
    /// Indicates the usage intent of an entity, i.e. whether the target entity is.
    /// Implicit (used by runtime environment) or Explicitly (used explicitly by programmer/complier).
    /// </summary>
    [Flags]
    public enum ImplicitUseKindFlags {
        /// <summary>
        /// The flag values are powers of two so they can be combined, and Default is Access, Assign
        /// and fixed-signature instantiation together, which is 7.
        /// </summary>
        Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
        /// <summary>Only entity marked with attribute considered used.</summary>
        Access = 1,
        /// <summary>Indicates implicit assignment to a member.</summary>
        Assign = 2,
        /// <summary>Indicates implicit instantiation of a type with fixed constructor signature.
        ///  That means any unused constructor parameters won't be reported as such.</summary>
        InstantiatedWithFixedConstructorSignature = 4,
        /// <summary>Indicates implicit instantiation of a type.</summary>
        InstantiatedNoFixedConstructorSignature = 8,
    }
}
