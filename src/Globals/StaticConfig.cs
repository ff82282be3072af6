/*
 * Holds two shared static fields whose initializers run once, when the type is initialized.
 */
namespace Globals
{
    public class StaticConfig
    {
        public static int Level = 5;

        public static object Payload = b.Bootstrap.bdl(22958);

        public StaticConfig()
        {
        }
    }
}
