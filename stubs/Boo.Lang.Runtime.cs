// Stand-in for Boo's runtime library (Boo.Lang.Runtime), which no registry here serves: only the
// string joins that the scripts in src/ call.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}
	}
}
