using System.Windows.Forms;
using Xunit;

namespace DevuvuzelatorUI.Tests
{
    public class FormTests : TestKey
    {
        private static DialogResult ShowEULAAndClick(bool Agree)
        {
            using (EULA Form = new EULA())
            {
                Form.Shown += delegate { (Agree ? Form.AcceptButton : Form.CancelButton).PerformClick(); };
                return Form.ShowDialog();
            }
        }

        [Fact]
        public void AgreeingToTheEULASavesItAndReturnsOK()
        {
            Assert.Equal(DialogResult.OK, ShowEULAAndClick(true));
            Assert.True(Settings.AgreedToEULA);
        }

        [Fact]
        public void DecliningTheEULASavesNothing()
        {
            Assert.Equal(DialogResult.Cancel, ShowEULAAndClick(false));
            Assert.False(Settings.AgreedToEULA);
            Assert.Null(Utils.SettingsHelp.GetKey(Microsoft.Win32.Registry.CurrentUser, TestKey.Path, false, false));
        }

        [Fact]
        public void EnabledCheckBoxShowsAndSavesTheSetting()
        {
            Settings.Enabled = "1";
            using (UI Form = new UI())
            {
                Form.Show();
                CheckBox Enabled = (CheckBox)Form.Controls["EnabledCheckBox"];
                Assert.True(Enabled.Checked);
                Enabled.Checked = false;
                Assert.Equal("0", Settings.Enabled);
            }
        }

        [Fact]
        public void StrengthListShowsAndSavesTheLastStrength()
        {
            Settings.ShowedExtraStrengthNotification = true;
            Settings.LastStrength = 2;
            using (UI Form = new UI())
            {
                Form.Show();
                ComboBox Strength = (ComboBox)Form.Controls["StrengthList"];
                Assert.Equal("Strong", Strength.Text);
                Strength.SelectedIndex = 2;
                Assert.Equal(3, Settings.LastStrength);
            }
        }

        [Fact]
        public void FilterBoxShowsAndSavesItsText()
        {
            Settings.Filter2_Reduction = "5";
            using (UI Form = new UI())
            {
                Form.Show();
                TextBox Filter = (TextBox)Form.Controls["Filter 2 reduction"];
                Assert.Equal("5", Filter.Text);
                Filter.Text = "";
                Assert.Equal("", Settings.Filter2_Reduction);
            }
        }
    }
}
