/*
 * The main window: each control shows its setting as stored and saves every change through
 * Settings at once, so the filter reads the new value straight away; nothing is cached here.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevuvuzelatorUI
{
    public class UI : Form
    {
        //strengths in the order of the numbers saved to Settings.LastStrength, starting at 1
        private static readonly String[] Strengths = { "Normal", "Strong", "Extra strength" };
        private const Int32 ExtraStrength = 3;

        private CheckBox EnabledCheckBox = new CheckBox();
        private ComboBox StrengthList = new ComboBox();

        public UI()
        {
            Text = "Devuvuzelator";
            ClientSize = new Size(284, 196);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;

            EnabledCheckBox.Name = "EnabledCheckBox";
            EnabledCheckBox.Text = "Enabled";
            EnabledCheckBox.Location = new Point(12, 12);
            EnabledCheckBox.Checked = Settings.Enabled == "1";
            EnabledCheckBox.CheckedChanged += EnabledCheckBox_CheckedChanged;
            Controls.Add(EnabledCheckBox);

            Label StrengthLabel = new Label();
            StrengthLabel.Text = "Strength";
            StrengthLabel.Location = new Point(12, 47);
            StrengthLabel.AutoSize = true;
            Controls.Add(StrengthLabel);

            StrengthList.Name = "StrengthList";
            StrengthList.DropDownStyle = ComboBoxStyle.DropDownList;
            StrengthList.Items.AddRange(Strengths);
            StrengthList.Location = new Point(140, 44);
            StrengthList.Width = 132;
            StrengthList.SelectedIndex = Settings.LastStrength - 1;
            StrengthList.SelectedIndexChanged += StrengthList_SelectedIndexChanged;
            Controls.Add(StrengthList);

            AddFilterBox("Filter 1 harmonics", Settings.Filter1_Harmonics, delegate(String Value) { Settings.Filter1_Harmonics = Value; }, 80);
            AddFilterBox("Filter 1 reduction", Settings.Filter1_Reduction, delegate(String Value) { Settings.Filter1_Reduction = Value; }, 108);
            AddFilterBox("Filter 2 reduction", Settings.Filter2_Reduction, delegate(String Value) { Settings.Filter2_Reduction = Value; }, 136);
            AddFilterBox("Filter 3 reduction", Settings.Filter3_Reduction, delegate(String Value) { Settings.Filter3_Reduction = Value; }, 164);
        }

        //AddFilterBox adds a labelled text box, named after its caption, that saves its text as the user types
        private void AddFilterBox(String Caption, String Value, Action<String> Save, Int32 Top)
        {
            Label FilterLabel = new Label();
            FilterLabel.Text = Caption;
            FilterLabel.Location = new Point(12, Top + 3);
            FilterLabel.AutoSize = true;
            Controls.Add(FilterLabel);

            TextBox FilterBox = new TextBox();
            FilterBox.Name = Caption;
            FilterBox.Text = Value;
            FilterBox.Location = new Point(140, Top);
            FilterBox.Width = 132;
            FilterBox.TextChanged += delegate { Save(FilterBox.Text); };
            Controls.Add(FilterBox);
        }

        private void EnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            Settings.Enabled = EnabledCheckBox.Checked ? "1" : "0";
        }

        //StrengthList_SelectedIndexChanged saves the strength and, the first time extra strength is picked, says what it costs
        private void StrengthList_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int32 Strength = StrengthList.SelectedIndex + 1;
            Settings.LastStrength = Strength;

            if (Strength == ExtraStrength && Settings.ShowedExtraStrengthNotification == false)
            {
                MessageBox.Show(this, "Extra strength removes more of the horn noise, but it can also dull voices and " +
                                "other sound that you want to hear.\n\nIf the sound gets too dull, pick a lower strength.",
                                "Devuvuzelator", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Settings.ShowedExtraStrengthNotification = true;
            }
        }
    }
}
