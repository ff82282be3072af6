// Stand-in for the protector's hooks that the build of this program came with: its start-up hook
// (b.Bootstrap.Initialize), its hidden-string lookup (b.Bootstrap.bdl) and its hidden-resource hook
// (Resources.ResourceLoader.EnsureInitialized). Nothing is decoded here: the hooks do nothing and
// the lookup gives null.
namespace b
{
    public static class Bootstrap
    {
        public static void Initialize()
        {
        }

        public static object bdl(int id)
        {
            return null;
        }
    }
}

namespace Resources
{
    public static class ResourceLoader
    {
        public static void EnsureInitialized()
        {
        }
    }
}
