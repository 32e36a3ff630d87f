/*
 * Declares the COM interop surface of the galaxy repository access library: enums that shape
 * queries, and interfaces that chain from IGRAccess.QueryGalaxies to IGalaxies, whose indexer
 * yields an IGalaxy that can log in and query IgObjects. Each IgObjects collection holds IgObject
 * items, and each item exposes IAttributes of IAttribute. Every interface is a ComImport
 * declaration with no managed body, so every call goes to the COM server. TypeIdentifier marks
 * each type for type equivalence, so it is matched to the library's own type by GUID and name
 * rather than by assembly.
 */
namespace ArchestrA.GRAccess
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	/// <summary>
	/// Values are explicit because they cross COM as the Kind argument of QueryObjects and must
	/// equal the numbers the server expects. Renumbering a member would change which condition a
	/// query applies.
	/// </summary>
	[TypeIdentifier("e5960eb7-a44d-4c06-bb73-dc741666b3f1", "ArchestrA.GRAccess.EConditionType")]
	public enum EConditionType
	{
		derivedOrInstantiatedFrom = 1,
		basedOn = 2,
		containedBy = 3,
		hostEngineIs = 4,
		belongsToArea = 5,
		assignedTo = 6,
		withinSecurityGroup = 7,
		createdBy = 8,
		lastModifiedBy = 9,
		checkedOutBy = 10,
		namedLike = 11,
		validationStatusIs = 12,
		deploymentStatusIs = 13,
		checkoutStatusIs = 14,
		objectCategoryIs = 15,
		hierarchicalNameLike = 16,
		NameEquals = 17,
		NameSpaceIdIs = 18,
		ShowInArchestraBrowser = 19,
		objectCategoryGUIDIs = 20,
		HasExtensionType = 21,
		derivedOrInstantiatedFromID = 22,
	}
	/// <summary>
	/// Values are implicit: NotMatchCondition is 0 and MatchCondition is 1, so inserting a member
	/// would shift them. QueryObjects uses MatchCondition when the argument is omitted.
	/// </summary>
	[TypeIdentifier("e5960eb7-a44d-4c06-bb73-dc741666b3f1", "ArchestrA.GRAccess.EMatch")]
	public enum EMatch
	{
		NotMatchCondition,
		MatchCondition,
	}
	/// <summary>
	/// Selects whether QueryObjects and QueryObjectsByName search templates (0) or instances (1).
	/// </summary>
	[TypeIdentifier("e5960eb7-a44d-4c06-bb73-dc741666b3f1", "ArchestrA.GRAccess.EgObjectIsTemplateOrInstance")]
	public enum EgObjectIsTemplateOrInstance
	{
		gObjectIsTemplate,
		gObjectIsInstance,
	}

	/// <summary>
	/// The GUID identifies the COM interface, so casting a COM object to this type asks the server
	/// for exactly this GUID. A different GUID would make the cast fail at run time.
	/// </summary>
	[Guid("8B3573D0-258B-4F82-8BDF-3E5598C56FA0")]
	[TypeIdentifier]
	[ComImport]
	public interface IAttribute : IAttribute12
	{
		/// <summary>
		/// Reads the attribute's value as an MxValue interface pointer.
		/// </summary>
		[DispId(0x60010000)]
		MxValue value
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0x60010000)]
			get;
		}
	}

	[Guid("00000010-E9D6-4BA5-8F91-4CF1C9B7AE87")]
	[ComImport]
	[TypeIdentifier]
	public interface IAttributes : IAttributesBase
	{
		/// <summary>
		/// The key is marshalled as a VARIANT, so any value the COM collection accepts can be
		/// passed. DispId 0 makes this indexer the default member.
		/// </summary>
		[DispId(0)]
		IAttribute this[[MarshalAs(UnmanagedType.Struct), In] object attributeIdentifier]
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;
		}
	}

	[TypeIdentifier]
	[ComImport]
	[Guid("8433277A-4AC3-4827-9F53-1B1CA8BBCD53")]
	public interface IGRAccess : IGRAccess12
	{
		/// <summary>
		/// GRNodeName is optional and is sent as a BSTR. The returned IGalaxies can be walked by
		/// count and indexer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60010000)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IGalaxies QueryGalaxies([MarshalAs(UnmanagedType.BStr), Optional, In] string GRNodeName);
	}

	[TypeIdentifier]
	[Guid("00000010-6CBD-461A-9B7C-7A359A1A80E8")]
	[ComImport]
	public interface IGalaxies : IGalaxiesBase
	{
		[DispId(0)]
		IGalaxy this[[MarshalAs(UnmanagedType.Struct), In] object galaxyIdentifier]
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(0)]
			get;
		}

		/// <summary>
		/// The count, together with the indexer, lets callers enumerate the galaxies.
		/// </summary>
		[DispId(0x60010001)]
		int count
		{
			[DispId(0x60010001)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
	}

	[TypeIdentifier]
	[Guid("E442F57C-E1AE-4782-9D79-D82C681193E5")]
	[ComImport]
	public interface IGalaxy : IGalaxy16
	{
		[DispId(0x60010000)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(0x60010000)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Returns nothing, so a failed login can only surface as a COM exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[DispId(0x60010008)]
		void Login([MarshalAs(UnmanagedType.BStr), Optional, In] string UserName, [MarshalAs(UnmanagedType.BStr), Optional, In] string Password);
		/// <summary>
		/// Applies a single condition: templateOrInstance picks the set to search, Kind picks the
		/// EConditionType test, and value is sent as a VARIANT to compare against. MatchCondition
		/// defaults to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x6001000c)]
		IgObjects QueryObjects([In] EgObjectIsTemplateOrInstance templateOrInstance, [In] EConditionType Kind, [MarshalAs(UnmanagedType.Struct), In] object value, [In] EMatch MatchCondition = EMatch.MatchCondition);
		/// <summary>
		/// tagnames is passed by reference in both directions, so the server may replace the array
		/// the caller passed. Read the variable again after the call.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(0x6001000e)]
		IgObjects QueryObjectsByName([In] EgObjectIsTemplateOrInstance templateOrInstance, [In, Out] ref string[] tagnames);
	}

	/// <summary>
	/// Unlike the other interfaces here, this one is IUnknown-based, so calls bind by vtable slot
	/// in declaration order and the DispIds are not used for dispatch. Reordering its members would
	/// call the wrong method.
	/// </summary>
	[ComImport]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("E77240DD-631D-4679-8C09-C9E5E9F59058")]
	[TypeIdentifier]
	public interface IgObject : IgObject13
	{
		/// <summary>
		/// The setter sends the new tagname to the COM object.
		/// </summary>
		[DispId(0x60020000)]
		string Tagname
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(0x60020000)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: In, MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}

		[DispId(0x60020005)]
		IAttributes Attributes
		{
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}

		[DispId(0x6002000e)]
		string DerivedFrom
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(0x6002000e)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// DerivedFrom and basedOn are read-only here, while Area and Host also have setters.
		/// </summary>
		[DispId(0x6002000f)]
		string basedOn
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(0x60020012)]
		string Area
		{
			[DispId(0x60020012)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[param: In, MarshalAs(UnmanagedType.BStr)]
			set;
		}

		[DispId(0x60020014)]
		string Host
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(0x60020014)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[param: MarshalAs(UnmanagedType.BStr), In]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			set;
		}
	}

	[Guid("E358ABD8-0A44-4A80-A3DD-20AEFCF9C589")]
	[ComImport]
	[TypeIdentifier]
	public interface IgObjects : IgObjects11
	{
		/// <summary>
		/// The key is marshalled as a VARIANT, as in the other collection indexers.
		/// </summary>
		[DispId(0)]
		IgObject this[[In, MarshalAs(UnmanagedType.Struct)] object gObjectIdentifier]
		{
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(0x60010001)]
		int count
		{
			[DispId(0x60010001)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
			get;
		}
	}
}
