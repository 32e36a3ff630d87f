// Stand-in for part of the ArchestrA GRAccess COM type library, which only a galaxy repository
// node installs and no package serves. These are the base interfaces that the interop interfaces
// in src/ArchestrA/GRAccess/ArchestraGRAccessLib.cs extend; nothing calls a member of theirs.
namespace ArchestrA.GRAccess
{
	public interface IAttribute12 { }

	public interface IAttributesBase { }

	public interface IGRAccess12 { }

	public interface IGalaxiesBase { }

	public interface IGalaxy16 { }

	public interface IgObject13 { }

	public interface IgObjects11 { }

	/// <summary>
	/// The value of a galaxy attribute, read in the type that the caller expects.
	/// </summary>
	public interface MxValue
	{
		bool GetBoolean();

		string GetString();

		int GetInteger();
	}
}
