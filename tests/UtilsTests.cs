using Microsoft.Win32;
using Xunit;

namespace DevuvuzelatorUI.Tests
{
    public class UtilsTests : TestKey
    {
        private const string Key = TestKey.Path + @"\Utils";
        private const string MissingKey = TestKey.Path + @"\Missing";

        [Fact]
        public void CurrentUserValuesComeBackAsTheirKinds()
        {
            Utils.SettingsHelp.SaveCU(" " + Key + @"\ ", "String", "text");
            Utils.SettingsHelp.SaveCU(Key, "Strings", new[] { "a", "b" });
            Utils.SettingsHelp.SaveCU(Key, "Bytes", new byte[] { 1, 2 });
            Utils.SettingsHelp.SaveCU(Key, "Int", 7);
            Utils.SettingsHelp.SaveCU(Key, "Ints", new[] { 1, 256 });
            Utils.SettingsHelp.SaveCU(Key, "True", true);
            Utils.SettingsHelp.SaveCU(Key, "Two", 2);

            Assert.Equal("text", Utils.SettingsHelp.LoadCU(Key, "String", ""));
            Assert.Equal(new[] { "a", "b" }, Utils.SettingsHelp.LoadCU(Key, "Strings", new string[0]));
            Assert.Equal(new byte[] { 1, 2 }, Utils.SettingsHelp.LoadCU(Key, "Bytes", new byte[0]));
            Assert.Equal(7, Utils.SettingsHelp.LoadCU(Key, "Int", 0));
            Assert.Equal(new[] { 1, 256 }, Utils.SettingsHelp.LoadCU(Key, "Ints", new int[0]));
            Assert.Equal(new byte[] { 1, 0, 0, 0, 0, 1, 0, 0 }, Utils.SettingsHelp.LoadCU(Key, "Ints", new byte[0]));
            Assert.True(Utils.SettingsHelp.LoadCU(Key, "True", false));
            Assert.Equal(1, Utils.SettingsHelp.LoadCU(Key, "True", 0));
            Assert.False(Utils.SettingsHelp.LoadCU(Key, "Two", true));
        }

        [Fact]
        public void LocalMachineValuesComeBackAndAreDeleted()
        {
            Utils.SettingsHelp.SaveLM(Key, "String", "text");
            Utils.SettingsHelp.SaveLM(Key, "Strings", new[] { "a" });
            Utils.SettingsHelp.SaveLM(Key, "Bytes", new byte[] { 3 });
            Utils.SettingsHelp.SaveLM(Key, "Int", 7);
            Utils.SettingsHelp.SaveLM(Key, "Ints", new[] { 9 });
            Utils.SettingsHelp.SaveLM(Key, "False", false);

            Assert.Equal("text", Utils.SettingsHelp.LoadLM(Key, "String", ""));
            Assert.Equal(new[] { "a" }, Utils.SettingsHelp.LoadLM(Key, "Strings", new string[0]));
            Assert.Equal(new byte[] { 3 }, Utils.SettingsHelp.LoadLM(Key, "Bytes", new byte[0]));
            Assert.Equal(7, Utils.SettingsHelp.LoadLM(Key, "Int", 0));
            Assert.Equal(new[] { 9 }, Utils.SettingsHelp.LoadLM(Key, "Ints", new int[0]));
            Assert.False(Utils.SettingsHelp.LoadLM(Key, "False", true));
            Assert.Equal(0, Utils.SettingsHelp.LoadLM(Key, "False", 1));

            Utils.SettingsHelp.DeleteValueLM(Key, "String");
            Assert.Equal("gone", Utils.SettingsHelp.LoadLM(Key, "String", "gone"));
            Utils.SettingsHelp.DeleteKeyLM(TestKey.Path, "Utils");
            Assert.Equal(0, Utils.SettingsHelp.LoadLM(Key, "Int", 0));
        }

        [Fact]
        public void MissingOrBlankKeysGiveTheDefaultAndWriteNothing()
        {
            Utils.SettingsHelp.SaveCU(Key, "Int", 7);

            Assert.Equal("default", Utils.SettingsHelp.LoadCU(MissingKey, "String", "default"));
            Assert.Equal(new[] { 4 }, Utils.SettingsHelp.LoadCU(MissingKey, "Ints", new[] { 4 }));
            Assert.True(Utils.SettingsHelp.LoadCU(Key, "Absent", true));
            Assert.Null(Utils.SettingsHelp.GetKey(Registry.CurrentUser, MissingKey, false, false));

            Utils.SettingsHelp.SaveCU("  ", "DevuvuzelatorBlank", "text");
            Assert.Null(Registry.CurrentUser.GetValue("DevuvuzelatorBlank"));
            Assert.Equal("default", Utils.SettingsHelp.LoadCU("", "DevuvuzelatorBlank", "default"));
        }

        [Fact]
        public void DeletesRemoveWhatTheyNameAndIgnoreWhatIsAbsent()
        {
            Utils.SettingsHelp.SaveCU(Key, "Int", 7);
            Utils.SettingsHelp.SaveCU(Key, "Kept", 8);

            Utils.SettingsHelp.DeleteValueCU(Key, "Int");
            Utils.SettingsHelp.DeleteValueCU(Key, "Int");
            Utils.SettingsHelp.DeleteValueCU(MissingKey, "Int");
            Assert.Equal(0, Utils.SettingsHelp.LoadCU(Key, "Int", 0));
            Assert.Equal(8, Utils.SettingsHelp.LoadCU(Key, "Kept", 0));

            Utils.SettingsHelp.DeleteKeyCU(TestKey.Path, "Missing");
            Utils.SettingsHelp.DeleteKeyCU(MissingKey, "Utils");
            Utils.SettingsHelp.DeleteKeyCU(TestKey.Path, "Utils");
            Assert.Null(Utils.SettingsHelp.GetKey(Registry.CurrentUser, Key, false, false));
            Assert.Null(Utils.SettingsHelp.GetKey(Registry.CurrentUser, MissingKey, false, false));
        }
    }
}
