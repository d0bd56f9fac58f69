// Stand-in for the platform's base of named identifiers: two are equal when they are of the same kind and name.
namespace ZalleRo.AppFramework
{
	public abstract class TypedIdentifier
	{
		protected TypedIdentifier(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public static bool operator ==(TypedIdentifier a, TypedIdentifier b)
		{
			if (ReferenceEquals(a, b)) return true;
			if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
			return a.GetType() == b.GetType() && a.Name == b.Name;
		}

		public static bool operator !=(TypedIdentifier a, TypedIdentifier b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return this == obj as TypedIdentifier;
		}

		public override int GetHashCode()
		{
			return GetType().GetHashCode() ^ (Name ?? string.Empty).GetHashCode();
		}
	}
}
