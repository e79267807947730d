/*
 * Holds the relative registry path under which every setting value is stored.
 */
using Microsoft.Win32;

namespace DevuvuzelatorUI
{
    public class Constants
    {
        public class Registry
        {
            public static string MainKey = @"Software\Devuvuzelator";
        }
    }
}
