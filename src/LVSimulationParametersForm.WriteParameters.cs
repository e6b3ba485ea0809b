/*
 * Sends the simulated signal settings entered in this form's controls to the acquisition
 * controllers, then saves the form. WriteParameters takes the current module's acquisition factory
 * and asks it for controller instances 0 and 1. It sends the AC network to both, the second only
 * if it exists, and reports the network to the module. It then fills one signal object per channel
 * from that channel's waveform combo and its RMS, frequency, phase and DC fields, and sends it to
 * controller 0 under channel indices 0 to 15. The source/load switch and encoder value follow, and
 * SaveForm runs last.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Globalization;
using System.Text;
using RaltaLia.Localization;
using RaltaLia.Windows.GuiComponents;
using RaltaLia.GarmeTec.LVEmsCommon;

namespace RaltaLia.GarmeTec
{
    /// <summary>
    /// This is a basic window that can be used to write the parameters of the simulated 
    /// signals.
    /// </summary>
    public partial class LVSimulationParametersForm : RaltaLia.Windows.Forms.LVForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is only released on an explicit dispose; a finalizer call
            // (disposing false) skips it and goes straight to the base cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dispose runs in both cases, after this form's own container, so the form's
            // own resources are gone before the base class tears down.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Writes the simulation parameters to the EMS unit.
        /// </summary>
        public void WriteParameters()
        {
            // The current module must be an LVModule, or this cast throws before anything is sent.
            // It is cast again to GarmeTecModule to report the network change, so it must be both
            // types.
            LVModule module = (LVModule)GarmeTec.GetApp().CurrentModule;

            // Both controller instances below come from this one factory, so they belong to
            // whichever module is current when the method runs.
            RaltaLia.AcqInterfaces.IFactory acqFactory = module.AcqFactory;

            // Instance 0 is used without a null check and receives every channel, the switch and
            // the encoder, so it must exist or the first call on it throws.
            LVEmsCommon.IEmsDaiController ed1 = (LVEmsCommon.IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(LVEmsCommon.IEmsDaiController), 0);
            // Instance 1 is treated as optional: it is checked for null and only ever receives the
            // AC network.
            LVEmsCommon.IEmsDaiController ed2 = (LVEmsCommon.IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(LVEmsCommon.IEmsDaiController), 1);
            // One signal object is created once and refilled for each of the sixteen channels.
            // Every field is reassigned before each send, so no value from the previous channel
            // carries over.
            RaltaLia.Acq.LVEmsSignal simulationParameters = new RaltaLia.Acq.LVEmsSignal();


            // The current culture's number format is passed to every conversion below, so any
            // value parsed from text uses that culture's decimal separator.
            System.Globalization.NumberFormatInfo nfi = System.Globalization.CultureInfo.CurrentCulture.NumberFormat;

            //
            // AC Network
            //
            ed1.SetACNetwork(network);
            // With no second controller the network still reaches instance 0 and the module, so a
            // single-controller setup works unchanged.
            if (ed2 != null)
            {
                // Both controllers get the same network value before any channel is sent, so the
                // channels are applied under the new network setting.
                ed2.SetACNetwork(network);
            }
            ((GarmeTecModule)module).ACNetworkChanged(network);

            //
            // E1
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)E1FunctionCombo.SelectedIndex;
            // The waveform on the line above is the combo's SelectedIndex cast straight to the
            // enum, so the combo items must stay in the enum's order.
            simulationParameters.amplitude = Convert.ToDouble(E1RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(E1FreqText.NumericValue, nfi);
            // Phase is entered in degrees and sent in radians: for example 90 gives 90 × π / 180 ≈
            // 1.5708, and -120 gives about -2.0944.
            simulationParameters.phase = (Convert.ToDouble(E1PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(E1DCText.NumericValue, nfi);
            // Channel indices run E1 to E4 as 0 to 3, I1 to I4 as 4 to 7 and AI1 to AI8 as 8 to
            // 15. Each block must pass its own index, or it overwrites another channel.
            ed1.SetSimulationParameter(0, simulationParameters);

            //
            // E2
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)E2FunctionCombo.SelectedIndex;
            // The E2 block repeats the E1 steps with the E2 controls, including the
            // degree-to-radian phase conversion.
            simulationParameters.amplitude = Convert.ToDouble(E2RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(E2FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(E2PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(E2DCText.NumericValue, nfi);
            // E2 goes to index 1 on the same controller as E1; the second controller gets no
            // channel data.
            ed1.SetSimulationParameter(1, simulationParameters);

            //
            // E3
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)E3FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(E3RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(E3FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(E3PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(E3DCText.NumericValue, nfi);
            // E3 takes index 2.
            ed1.SetSimulationParameter(2, simulationParameters);

            //
            // E4
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)E4FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(E4RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(E4FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(E4PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(E4DCText.NumericValue, nfi);
            // E4 takes index 3, the last of the E channels.
            ed1.SetSimulationParameter(3, simulationParameters);

            //
            // I1
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)I1FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(I1RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(I1FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(I1PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(I1DCText.NumericValue, nfi);
            ed1.SetSimulationParameter(4, simulationParameters);

            //
            // I2
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)I2FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(I2RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(I2FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(I2PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(I2DCText.NumericValue, nfi);
            // I2 takes index 5.
            ed1.SetSimulationParameter(5, simulationParameters);

            //
            // I3
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)I3FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(I3RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(I3FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(I3PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(I3DCText.NumericValue, nfi);
            // I3 takes index 6.
            ed1.SetSimulationParameter(6, simulationParameters);
            //
            // I4
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)I4FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(I4RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(I4FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(I4PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(I4DCText.NumericValue, nfi);
            ed1.SetSimulationParameter(7, simulationParameters);

            //
            // AI1
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)AI1FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(AI1RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(AI1FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(AI1PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(AI1DCText.NumericValue, nfi);
            // AI1 takes index 8; the eight AI channels fill indices 8 to 15.
            ed1.SetSimulationParameter(8, simulationParameters);

            //
            // AI2
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)AI2FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(AI2RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(AI2FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(AI2PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(AI2DCText.NumericValue, nfi);
            // AI2 takes index 9.
            ed1.SetSimulationParameter(9, simulationParameters);

            //
            // AI3
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)AI3FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(AI3RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(AI3FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(AI3PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(AI3DCText.NumericValue, nfi);
            // AI3 takes index 10.
            ed1.SetSimulationParameter(10, simulationParameters);

            //
            // AI4
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)AI4FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(AI4RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(AI4FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(AI4PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(AI4DCText.NumericValue, nfi);
            // AI4 takes index 11.
            ed1.SetSimulationParameter(11, simulationParameters);

            //
            // AI5
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)AI5FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(AI5RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(AI5FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(AI5PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(AI5DCText.NumericValue, nfi);
            // AI5 takes index 12.
            ed1.SetSimulationParameter(12, simulationParameters);

            //
            // AI6
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)AI6FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(AI6RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(AI6FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(AI6PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(AI6DCText.NumericValue, nfi);
            // AI6 takes index 13.
            ed1.SetSimulationParameter(13, simulationParameters);

            //
            // AI7
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)AI7FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(AI7RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(AI7FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(AI7PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(AI7DCText.NumericValue, nfi);
            // AI7 takes index 14.
            ed1.SetSimulationParameter(14, simulationParameters);

            //
            // AI8
            //
            simulationParameters.waveForm = (RaltaLia.Acq.LVEmsSignal.WaveForm)AI8FunctionCombo.SelectedIndex;
            simulationParameters.amplitude = Convert.ToDouble(AI8RmsText.NumericValue, nfi);
            simulationParameters.frequency = Convert.ToDouble(AI8FreqText.NumericValue, nfi);
            simulationParameters.phase = (Convert.ToDouble(AI8PhaseText.NumericValue, nfi) * Math.PI) / 180.0;
            simulationParameters.DC = Convert.ToDouble(AI8DCText.NumericValue, nfi);
            // AI8 takes index 15, the highest channel index sent.
            ed1.SetSimulationParameter(15, simulationParameters);
		
			//
            // Source/Load switch
            //
            ed1.SetSourceLoadSwitch(sourceLoadCombo.SelectedIndex);

            //
            // Encoder
            //
            ed1.SetEncoderValue(encoderText.NumericValue);
			
			// Saving happens only after every value has been sent. If any conversion throws
			// partway, the channels before it have already reached the controller, the rest have
			// not, and the form is not saved.
			SaveForm();
        }
    }
}
