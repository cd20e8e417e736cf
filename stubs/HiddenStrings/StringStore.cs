// Stand-in for the program's store of hidden strings (Localization.LicenseManager2 and
// ResourceStrings.StringTable). It decodes nothing and holds none of the hidden text: every
// offset gives a placeholder that is still a valid WPF element name, because the program
// builds control names from these strings.
namespace Localization
{
    public static class LicenseManager2
    {
        public static string DecryptStringAt(int offset)
        {
            return "S" + offset;
        }
    }
}

namespace ResourceStrings
{
    // The same store under the name that other files use.
    public static class StringTable
    {
        public static string DecryptStringAt(int offset)
        {
            return Localization.LicenseManager2.DecryptStringAt(offset);
        }
    }
}

namespace Startup
{
    // Prepares the hidden-string store before a class that reads it is used; the stand-in
    // store has nothing to prepare.
    public static class Startup2
    {
        public static void Initialize()
        {
        }
    }
}
