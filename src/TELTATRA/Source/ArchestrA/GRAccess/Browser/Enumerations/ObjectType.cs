/*
 * Names the object kinds, numbered implicitly from 0 in declaration order, with Unspecified as
 * default.
 */
using System;

namespace TELTATRA.Source.ArchestrA.GRAccess.Browser.Enumerations
{
    public enum ObjectType
    {
        /// <summary>
        /// Numbers are not explicit, so inserting a member shifts the number of every member after
        /// it.
        /// </summary>
        Unspecified,
        AnalogDevice,
        Area,
        AppEngine,
        /// <summary>
        /// Boolean, Double and String here are enum members rather than System types, and are
        /// written as ObjectType.String outside the enum.
        /// </summary>
        Boolean,
        DDESuiteLinkClient,
        DiscreteDevice,
        Double,
        FieldReference,
        Float,
        Integer,
        InTouchProxy,
        InTouchViewApp,
        OPCClient,
        RedundantDIObject,
        Sequencer,
        SQLData,
        String,
        Switch,
        UserDefined,
        ViewEngine,
        WinPlatform
    }
}
