/*
 * Points every setting at a test key of its own and clears it, so no test touches the user's real
 * settings; tests run one at a time, as they share that key and the display.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DevuvuzelatorUI.Tests
{
    public abstract class TestKey
    {
        public const string Parent = "Software";
        public const string Name = "DevuvuzelatorTests";
        public const string Path = Parent + @"\" + Name;

        protected TestKey()
        {
            Constants.Registry.MainKey = Path;
            Utils.SettingsHelp.DeleteKeyCU(Parent, Name);
            Utils.SettingsHelp.DeleteKeyLM(Parent, Name);
        }
    }
}
