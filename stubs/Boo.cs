// Stand-in for Boo's runtime (Boo.Lang.Runtime), not Boo itself: only the operator that src/ calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Joins the string and the value as text, as Boo's + does.
        public static string op_Addition(object left, object right)
        {
            return string.Concat(left, right);
        }
    }
}
