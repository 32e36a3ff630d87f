using System;

namespace TELTATRA.SystemPlatform.ImportUtility.Properties
{
  /// <summary>
  /// Describes the condition type
  /// </summary>
  public enum AssertionConditionType
  {
    /// <summary>
    /// Specified parameter should be true.
    /// </summary>
    IS_TRUE = 0,

    /// <summary>
    /// Specified parameter should be false.
    /// </summary>
    IS_FALSE = 1,

    /// <summary>
    /// Specified value should be null.
    /// </summary>
    IS_NULL = 2,

    /// <summary>
    /// Specified value should not be null.
    /// </summary>
    IS_NOT_NULL = 3
  }

  /// <summary>
  /// Describes an element access type.
  /// </summary>
  [Flags]
  public enum CollectionAccessType
  {
    /// <summary>
    /// No access type etc.
    /// </summary>
    None = 0,
    /// <summary>
    /// Affects only read-only operations on element.
    /// </summary>
    Read = 1,
    /// <summary>
    /// Affects only operations with modifying existing content of element (don't fill initializes etc).
    /// </summary>
    ModifyExistingContent = 2,
    /// <summary>
    /// Affects any operations, including read-only and modification operations with existing content.
    /// </summary>
    UpdatedContent = 6
  }

  /// <summary>
  /// Flag values are powers of two so they can be combined with bitwise OR.
  /// </summary>
  [Flags]
  public enum ImplicitUseKindFlags
  {
    /// <summary>
    /// Default is Access, Assign and InstantiatedWithFixedConstructorSignature together, 1 | 2 | 4
    /// = 7; InstantiatedNoFixedConstructorSignature is not included.
    /// </summary>
    Default = Access | Assign | InstantiatedWithFixedConstructorSignature,
    /// <summary> Only entity marked with attribute considered used. </summary>
    Access = 1,
    /// <summary> Indicates implicit assignment to a member. </summary>
    Assign = 2,
    /// <summary>
    /// Indicates implicit instantiation of a type with fixed constructor signature.
    /// That means any unused constructor parameters won't be reported as such.
    /// </summary>
    InstantiatedWithFixedConstructorSignature = 4,
    /// <summary> Indicates implicit instantiation of a type. </summary>
    InstantiatedNoFixedConstructorSignature = 8,
  }

  /// <summary>
  /// Specify what is considered to be used implicitly when marked.
  /// </summary>
  [Flags]
  public enum ImplicitUseTargetFlags
  {
    /// <summary>
    /// Default is the same value as Itself, 1, so members are not included unless Members or
    /// WithMembers is given.
    /// </summary>
    Default = Itself,
    /// <summary>
    /// Marks the annotated entity alone as used; WithMembers is 1 | 2 = 3.
    /// </summary>
    Itself = 1,
    /// <summary> Members of entity marked with attribute are considered used. </summary>
    Members = 2,
    /// <summary> Entity marked with attribute and all its members considered used. </summary>
    WithMembers = Itself | Members
  }
}
