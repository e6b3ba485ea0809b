using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RaltaLia.GarmeTec;
using RaltaLia.GarmeTec.Acq;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.GarmeTec.Resources.Translation;
using RaltaLia.Settings;
using Xunit;

namespace GarmeTec.Tests
{
    /// <summary>
    /// The module settings grid of each 9063 position, its validation, and the units choice.
    /// </summary>
    [Collection("App")]
    public class SettingsTests
    {
        private readonly AppFixture fixture;

        public SettingsTests(AppFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// What the panel's grid shows.
        /// </summary>
        private GarmeTecNewSettings Shown
        {
            get { return fixture.Form.GetNewSettingsPanel().Settings; }
        }

        private LVEmsDaiController Controller(int position)
        {
            return (LVEmsDaiController)fixture.Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), position);
        }

        /// <summary>
        /// Shows a position's settings in the grid, as the module does when an instrument takes
        /// that module, and gives the grid's rows by property name.
        /// </summary>
        private PropertyDescriptorCollection Show(int position)
        {
            return fixture.Ui(delegate
            {
                fixture.Form.GetNewSettingsPanel().InitGrid(fixture.Form.GetNewSettings(position));
                return TypeDescriptor.GetProperties(Shown, new Attribute[] { BrowsableAttribute.Yes });
            });
        }

        private object Value(string name)
        {
            return fixture.Ui(() => TypeDescriptor.GetProperties(Shown)[name].GetValue(Shown));
        }

        /// <summary>
        /// Runs an action on the window's thread; a modal window of the given type that it opens
        /// is handed to answer, on that thread.
        /// </summary>
        private void RunModal(Action action, string formType, Action<Form> answer)
        {
            IAsyncResult done = fixture.Form.BeginInvoke(action);
            AppFixture.Until(delegate
            {
                Form form = fixture.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible));
                if (form != null)
                    fixture.Ui(() => answer(form));
                return done.IsCompleted;
            }, "the window's thread to end what may open a " + formType);
            fixture.Form.EndInvoke(done);
        }

        /// <summary>
        /// Writes a value in a grid row as the grid does and returns the message the program
        /// showed, if any.
        /// </summary>
        private string Edit(string name, object value)
        {
            string message = null;
            RunModal(delegate
            {
                TypeDescriptor.GetProperties(Shown)[name].SetValue(Shown, value);
            }, "MessageBoxForm", delegate (Form box)
            {
                message = (string)AppFixture.Get(box, "msgbox_text");
                box.Close();
            });
            return message;
        }

        /// <summary>
        /// Chooses units in the Options dialog opened from the main window's menu, then OK.
        /// </summary>
        private void ChooseUnits(LVEmsGlobal.UnitsEnum units)
        {
            ToolStripItem options = fixture.Ui(() => fixture.Form.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>()).First(item => item.Text == Strings.LKEY_178));
            RunModal(() => options.PerformClick(), "GarmeTecOptionsForm", delegate (Form form)
            {
                ((ComboBox)AppFixture.Get(form, "comboBoxUnits")).SelectedIndex = (int)units;
                ((Button)AppFixture.Get(form, "buttonOK")).PerformClick();
            });
        }

        [Fact]
        public void EachPositionShowsAndWritesItsOwnSettings()
        {
            float[] aiMax = (float[])AppFixture.Get(fixture.Module, "aiMax");
            for (int position = 0; position < 3; position++)
            {
                PropertyDescriptorCollection rows = Show(position);
                Assert.Null(rows["AI1TypeImperial"]);
                Assert.Null(rows["Units"]);
                Assert.Equal(LVEmsGlobal.InputRangeI.Range2A, Controller(position).inputRangeI[0]);

                Edit("RangeE1", LVEmsGlobal.InputRangeE.E300);
                Edit("AI1Max", 7.5f);
                for (int other = 0; other < 3; other++)
                    Assert.Equal(other == position ? LVEmsGlobal.InputRangeE.E300 : LVEmsGlobal.InputRangeE.Range10V, Controller(other).inputRangeE[0]);
                Assert.Equal(7.5f, Controller(position).aiMax[0]);
                Assert.Equal(7.5f, aiMax[0]);

                Edit("RangeE1", LVEmsGlobal.InputRangeE.Range10V);
                Edit("AI1Type", GarmeTecNewSettings.AITypeEnum.Voltage);
            }
            Show(0);
        }

        [Fact]
        public void AiTypeLoadsItsLimitsAndEncoderAndRangesReachTheController()
        {
            PropertyDescriptorCollection rows = Show(1);
            Edit("AI2Type", GarmeTecNewSettings.AITypeEnum.Speed89601x);
            Assert.Equal(new object[] { 5000f, -5000f }, new[] { Value("AI2Max"), Value("AI2Min") });
            Assert.Equal(new[] { 5000f, -5000f }, new[] { Controller(1).aiMax[1], Controller(1).aiMin[1] });
            Assert.True(rows["AI2Max"].IsReadOnly);

            Edit("AI2Type", GarmeTecNewSettings.AITypeEnum.Speed);
            Assert.Equal(new[] { 2500f, -2500f }, new[] { Controller(1).aiMax[1], Controller(1).aiMin[1] });
            Assert.False(rows["AI2Max"].IsReadOnly);

            Edit("DIEncoderValue", LVEmsGlobal.EncoderEnum.EncoderBase1024);
            Edit("RangeI2", LVEmsGlobal.InputRangeI.I5);
            Assert.Equal(LVEmsGlobal.EncoderEnum.EncoderBase1024, Controller(1).encoderPPR);
            Assert.Equal(LVEmsGlobal.InputRangeI.I5, Controller(1).inputRangeI[1]);
            Assert.Equal(LVEmsGlobal.EncoderEnum.Z1000, Controller(0).encoderPPR);

            Edit("AI2Type", GarmeTecNewSettings.AITypeEnum.Voltage);
            Edit("DIEncoderValue", LVEmsGlobal.EncoderEnum.Z1000);
            Edit("RangeI2", LVEmsGlobal.InputRangeI.Range2A);
            Show(0);
        }

        /// <summary>
        /// After a type change the last accepted limits are the type's: a max is checked against
        /// the last accepted min and a min against the last accepted max; a refused value is put
        /// back to the last accepted one with a message.
        /// </summary>
        [Theory]
        [InlineData("AI3Min", 4f, "AI3Max", 5f, 5f, null)]
        [InlineData("AI3Min", 4f, "AI3Max", 3f, 10f, "LKEY_339")]
        [InlineData("AI3Max", -4f, "AI3Min", -5f, -5f, null)]
        [InlineData("AI3Max", -4f, "AI3Min", -3f, -10f, "LKEY_338")]
        public void MinAndMaxAreCheckedAgainstTheLastAcceptedLimits(string first, float firstValue, string name, float value, float expected, string messageKey)
        {
            Show(2);
            Edit("AI3Type", GarmeTecNewSettings.AITypeEnum.Voltage);
            Assert.Null(Edit(first, firstValue));
            string message = Edit(name, value);
            Assert.Equal(messageKey == null ? null : Strings.ResourceManager.GetString(messageKey), message);
            Assert.Equal(expected, Value(name));
            Assert.Equal(expected, name.EndsWith("Max") ? Controller(2).aiMax[2] : Controller(2).aiMin[2]);
            Edit("AI3Type", GarmeTecNewSettings.AITypeEnum.Voltage);
            Show(0);
        }

        [Fact]
        public void ImperialUnitsShowTheirTypeListsRescaleTorqueAndAreKept()
        {
            LVEmsGlobal.UnitsEnum before = fixture.Module.UnitsType;
            ChooseUnits(LVEmsGlobal.UnitsEnum.Metric);
            PropertyDescriptorCollection rows = Show(0);
            Assert.Equal(3f, Value("AI7Max"));

            ChooseUnits(LVEmsGlobal.UnitsEnum.Imperial);
            rows = Show(0);
            Assert.Null(rows["AI7Type"]);
            Assert.Equal("Torque (lbf·in)", rows["AI7TypeImperial"].Converter.ConvertToString(Value("AI7TypeImperial")));
            Assert.Equal(3f * 8.850744f, (float)Value("AI7Max"), 3);
            Assert.Equal(3f * 8.850744f, Controller(0).aiMax[6], 3);

            // Saved as GarmeTec.Dispose saves them at exit; a new GarmeTec reads them back. The
            // running program stays the application.
            fixture.App.Settings.Save(new LVXmlSettingsPersistor());
            object restarted = fixture.Ui(delegate
            {
                object units = new RaltaLia.GarmeTec.GarmeTec().Settings[(int)GarmeTecSettings.Setting.Units].Value;
                typeof(RaltaLia.LVApp).GetField("mApp", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, fixture.App);
                return units;
            });
            Assert.Equal(LVEmsGlobal.UnitsEnum.Imperial, restarted);

            // The classic imperial units keep the torque in lbf·in.
            ChooseUnits(LVEmsGlobal.UnitsEnum.ClassicImperial);
            Assert.Equal(3f * 8.850744f, (float)Value("AI7Max"), 3);

            ChooseUnits(before);
            Assert.Equal(before, fixture.App.Settings[(int)GarmeTecSettings.Setting.Units].Value);
        }
    }
}
