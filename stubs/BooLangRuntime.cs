// Stand-in for Boo.Lang.Runtime, UnityScript's runtime services: the `+` of a string and anything.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
