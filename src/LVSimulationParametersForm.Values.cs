/*
 * Holds a form's channel settings: sixteen channels in four banks (E1–E4, I1–I4, AI1–AI8), plus a
 * source-load choice and an encoder value. Initialize fills the controls with defaults derived
 * from the selected AC network, then calls SaveForm to copy them into parallel arrays as a restore
 * point. Cancel calls ResetForm to copy that snapshot back into the controls. OK and Apply call
 * WriteParameters. Closing the window only hides the form, so the same instance and its state are
 * reused the next time it is shown.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.Windows.Forms;
using RaltaLia.Localization;
using RaltaLia.SoftwareUpdater;

namespace RaltaLia.GarmeTec
{
	public partial class LVSimulationParametersForm : LVForm
	{

		#region Private methods

		/// <summary>
		/// Copies the control state into the snapshot fields that ResetForm reads. Each of the five
		/// arrays uses one fixed index per channel: 0–3 for E1–E4, 4–7 for I1–I4 and 8–15 for
		/// AI1–AI8. So all five arrays need at least 16 elements, and ResetForm must keep the same
		/// mapping.
		/// </summary>
		private void SaveForm()
		{

			// Any exception is swallowed. Entries written before the failing line keep their new
			// values, and later entries keep their old ones, so the snapshot can end up part new
			// and part old.
			try
			{
				// The enum is stored as its integer value; ResetForm casts it back, so the two
				// casts must stay paired.
				networkCurrentData = (int)network;
				// The selected index is stored as-is, including -1 when nothing is selected, and
				// ResetForm writes it back unchanged.
				loadSwitchCurrentData = sourceLoadCombo.SelectedIndex;
				encoderData = encoderText.Text;

				// Indices 0–3 hold the four E channels, in order.
				functionCurrentData[0] = E1FunctionCombo.SelectedIndex;
				rmsCurrentData[0] = E1RmsText.Text;
				freqCurrentData[0] = E1FreqText.Text;
				phaseCurrentData[0] = E1PhaseText.Text;
				dcCurrentData[0] = E1DCText.Text;

				functionCurrentData[1] = E2FunctionCombo.SelectedIndex;
				rmsCurrentData[1] = E2RmsText.Text;
				freqCurrentData[1] = E2FreqText.Text;
				phaseCurrentData[1] = E2PhaseText.Text;
				dcCurrentData[1] = E2DCText.Text;

				functionCurrentData[2] = E3FunctionCombo.SelectedIndex;
				rmsCurrentData[2] = E3RmsText.Text;
				freqCurrentData[2] = E3FreqText.Text;
				phaseCurrentData[2] = E3PhaseText.Text;
				dcCurrentData[2] = E3DCText.Text;

				functionCurrentData[3] = E4FunctionCombo.SelectedIndex;
				rmsCurrentData[3] = E4RmsText.Text;
				freqCurrentData[3] = E4FreqText.Text;
				phaseCurrentData[3] = E4PhaseText.Text;
				dcCurrentData[3] = E4DCText.Text;

				functionCurrentData[4] = I1FunctionCombo.SelectedIndex;
				rmsCurrentData[4] = I1RmsText.Text;
				freqCurrentData[4] = I1FreqText.Text;
				phaseCurrentData[4] = I1PhaseText.Text;
				dcCurrentData[4] = I1DCText.Text;

				functionCurrentData[5] = I2FunctionCombo.SelectedIndex;
				rmsCurrentData[5] = I2RmsText.Text;
				freqCurrentData[5] = I2FreqText.Text;
				phaseCurrentData[5] = I2PhaseText.Text;
				dcCurrentData[5] = I2DCText.Text;

				functionCurrentData[6] = I3FunctionCombo.SelectedIndex;
				rmsCurrentData[6] = I3RmsText.Text;
				freqCurrentData[6] = I3FreqText.Text;
				phaseCurrentData[6] = I3PhaseText.Text;
				dcCurrentData[6] = I3DCText.Text;

				functionCurrentData[7] = I4FunctionCombo.SelectedIndex;
				rmsCurrentData[7] = I4RmsText.Text;
				freqCurrentData[7] = I4FreqText.Text;
				phaseCurrentData[7] = I4PhaseText.Text;
				dcCurrentData[7] = I4DCText.Text;
	
				// Indices 8–15 hold the eight AI channels, the last slots in every array.
				functionCurrentData[8] = AI1FunctionCombo.SelectedIndex;
				rmsCurrentData[8] = AI1RmsText.Text;
				freqCurrentData[8] = AI1FreqText.Text;
				phaseCurrentData[8] = AI1PhaseText.Text;
				dcCurrentData[8] = AI1DCText.Text;

				functionCurrentData[9] = AI2FunctionCombo.SelectedIndex;
				rmsCurrentData[9] = AI2RmsText.Text;
				freqCurrentData[9] = AI2FreqText.Text;
				phaseCurrentData[9] = AI2PhaseText.Text;
				dcCurrentData[9] = AI2DCText.Text;

				functionCurrentData[10] = AI3FunctionCombo.SelectedIndex;
				rmsCurrentData[10] = AI3RmsText.Text;
				freqCurrentData[10] = AI3FreqText.Text;
				phaseCurrentData[10] = AI3PhaseText.Text;
				dcCurrentData[10] = AI3DCText.Text;

				functionCurrentData[11] = AI4FunctionCombo.SelectedIndex;
				rmsCurrentData[11] = AI4RmsText.Text;
				freqCurrentData[11] = AI4FreqText.Text;
				phaseCurrentData[11] = AI4PhaseText.Text;
				dcCurrentData[11] = AI4DCText.Text;

				functionCurrentData[12] = AI5FunctionCombo.SelectedIndex;
				rmsCurrentData[12] = AI5RmsText.Text;
				freqCurrentData[12] = AI5FreqText.Text;
				phaseCurrentData[12] = AI5PhaseText.Text;
				dcCurrentData[12] = AI5DCText.Text;

				functionCurrentData[13] = AI6FunctionCombo.SelectedIndex;
				rmsCurrentData[13] = AI6RmsText.Text;
				freqCurrentData[13] = AI6FreqText.Text;
				phaseCurrentData[13] = AI6PhaseText.Text;
				dcCurrentData[13] = AI6DCText.Text;

				functionCurrentData[14] = AI7FunctionCombo.SelectedIndex;
				rmsCurrentData[14] = AI7RmsText.Text;
				freqCurrentData[14] = AI7FreqText.Text;
				phaseCurrentData[14] = AI7PhaseText.Text;
				dcCurrentData[14] = AI7DCText.Text;

				functionCurrentData[15] = AI8FunctionCombo.SelectedIndex;
				rmsCurrentData[15] = AI8RmsText.Text;
				freqCurrentData[15] = AI8FreqText.Text;
				phaseCurrentData[15] = AI8PhaseText.Text;
				dcCurrentData[15] = AI8DCText.Text;

			}
			catch (Exception)
			{
			}

		}

		/// <summary>
		/// Reverses SaveForm, writing each snapshot entry back into the control it came from, using
		/// the same index mapping. Unlike SaveForm, it has no try/catch. An exception from any
		/// assignment stops the restore at that point and reaches the caller, which in
		/// OnBtnCancelClick means Hide is not reached.
		/// </summary>
		private void ResetForm()
		{
			// Only the stored field is restored here; Initialize is not re-run, so the channel
			// values come from the snapshot rather than from fresh defaults.
			network = (RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ACNetwork)networkCurrentData;
			sourceLoadCombo.SelectedIndex = loadSwitchCurrentData;
			encoderText.Text = encoderData;

			E1FunctionCombo.SelectedIndex = functionCurrentData[0];
			E1RmsText.Text = rmsCurrentData[0];
			E1FreqText.Text = freqCurrentData[0];
			E1PhaseText.Text = phaseCurrentData[0];
			E1DCText.Text = dcCurrentData[0];

			E2FunctionCombo.SelectedIndex = functionCurrentData[1];
			E2RmsText.Text = rmsCurrentData[1];
			E2FreqText.Text = freqCurrentData[1];
			E2PhaseText.Text = phaseCurrentData[1];
			E2DCText.Text = dcCurrentData[1];

			E3FunctionCombo.SelectedIndex = functionCurrentData[2];
			E3RmsText.Text = rmsCurrentData[2];
			E3FreqText.Text = freqCurrentData[2];
			E3PhaseText.Text = phaseCurrentData[2];
			E3DCText.Text = dcCurrentData[2];

			E4FunctionCombo.SelectedIndex = functionCurrentData[3];
			E4RmsText.Text = rmsCurrentData[3];
			E4FreqText.Text = freqCurrentData[3];
			E4PhaseText.Text = phaseCurrentData[3];
			E4DCText.Text = dcCurrentData[3];

			I1FunctionCombo.SelectedIndex = functionCurrentData[4];
			I1RmsText.Text = rmsCurrentData[4];
			I1FreqText.Text = freqCurrentData[4];
			I1PhaseText.Text = phaseCurrentData[4];
			I1DCText.Text = dcCurrentData[4];

			I2FunctionCombo.SelectedIndex = functionCurrentData[5];
			I2RmsText.Text = rmsCurrentData[5];
			I2FreqText.Text = freqCurrentData[5];
			I2PhaseText.Text = phaseCurrentData[5];
			I2DCText.Text = dcCurrentData[5];

			I3FunctionCombo.SelectedIndex = functionCurrentData[6];
			I3RmsText.Text = rmsCurrentData[6];
			I3FreqText.Text = freqCurrentData[6];
			I3PhaseText.Text = phaseCurrentData[6];
			I3DCText.Text = dcCurrentData[6];

			I4FunctionCombo.SelectedIndex = functionCurrentData[7];
			I4RmsText.Text = rmsCurrentData[7];
			I4FreqText.Text = freqCurrentData[7];
			I4PhaseText.Text = phaseCurrentData[7];
			I4DCText.Text = dcCurrentData[7];

			AI1FunctionCombo.SelectedIndex = functionCurrentData[8];
			AI1RmsText.Text = rmsCurrentData[8];
			AI1FreqText.Text = freqCurrentData[8];
			AI1PhaseText.Text = phaseCurrentData[8];
			AI1DCText.Text = dcCurrentData[8];

			AI2FunctionCombo.SelectedIndex = functionCurrentData[9];
			AI2RmsText.Text = rmsCurrentData[9];
			AI2FreqText.Text = freqCurrentData[9];
			AI2PhaseText.Text = phaseCurrentData[9];
			AI2DCText.Text = dcCurrentData[9];

			AI3FunctionCombo.SelectedIndex = functionCurrentData[10];
			AI3RmsText.Text = rmsCurrentData[10];
			AI3FreqText.Text = freqCurrentData[10];
			AI3PhaseText.Text = phaseCurrentData[10];
			AI3DCText.Text = dcCurrentData[10];

			AI4FunctionCombo.SelectedIndex = functionCurrentData[11];
			AI4RmsText.Text = rmsCurrentData[11];
			AI4FreqText.Text = freqCurrentData[11];
			AI4PhaseText.Text = phaseCurrentData[11];
			AI4DCText.Text = dcCurrentData[11];

			AI5FunctionCombo.SelectedIndex = functionCurrentData[12];
			AI5RmsText.Text = rmsCurrentData[12];
			AI5FreqText.Text = freqCurrentData[12];
			AI5PhaseText.Text = phaseCurrentData[12];
			AI5DCText.Text = dcCurrentData[12];

			AI6FunctionCombo.SelectedIndex = functionCurrentData[13];
			AI6RmsText.Text = rmsCurrentData[13];
			AI6FreqText.Text = freqCurrentData[13];
			AI6PhaseText.Text = phaseCurrentData[13];
			AI6DCText.Text = dcCurrentData[13];

			AI7FunctionCombo.SelectedIndex = functionCurrentData[14];
			AI7RmsText.Text = rmsCurrentData[14];
			AI7FreqText.Text = freqCurrentData[14];
			AI7PhaseText.Text = phaseCurrentData[14];
			AI7DCText.Text = dcCurrentData[14];

			AI8FunctionCombo.SelectedIndex = functionCurrentData[15];
			AI8RmsText.Text = rmsCurrentData[15];
			AI8FreqText.Text = freqCurrentData[15];
			AI8PhaseText.Text = phaseCurrentData[15];
			AI8DCText.Text = dcCurrentData[15];
		}

		/// <summary>
		/// Sets every control to defaults derived from the current network value. It then calls
		/// SaveForm, so the defaults become the Cancel restore point. Because
		/// OnAcNetworkSelectedIndexChanged calls this method, changing the network overwrites both
		/// the user's edits and the earlier snapshot.
		/// </summary>
		private void Initialize()
		{

			string voltageText;
			string currentText;
			string frequencyText;

			// Each case sets the voltage, current and frequency texts shared by the voltage and
			// current channels. The default branch gives the same values as
			// Freq_60Hz_120V, so any enum value not listed gets 120 V, 0.7 A and 60 Hz.
			switch (network)
			{
				// Each value is formatted with one decimal under the current culture. For example,
				// 120.0f gives "120.0" and 60 gives "60.0", and a culture with a comma decimal
				// separator gives "120,0".
				case RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ACNetwork.Freq_60Hz_120V:
					voltageText = String.Format("{0:F1}", 120.0f);
					currentText = String.Format("{0:F1}", .7);
					frequencyText = String.Format("{0:F1}", 60);
					break;

				// Both 50 Hz networks and the 60 Hz 220 V case share the same current of .35 and
				// differ only in voltage or frequency.
				case RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ACNetwork.Freq_50Hz_220V:
					voltageText = String.Format("{0:F1}", 220);
					currentText = String.Format("{0:F1}", .35);
					frequencyText = String.Format("{0:F1}", 50);
					break;

				case RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ACNetwork.Freq_50Hz_240V:
					voltageText = String.Format("{0:F1}", 240);
					currentText = String.Format("{0:F1}", .35);
					frequencyText = String.Format("{0:F1}", 50);
					break;

				case RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ACNetwork.Freq_60Hz_220V:
					voltageText = String.Format("{0:F1}", 220);
					currentText = String.Format("{0:F1}", .35);
					frequencyText = String.Format("{0:F1}", 60);
					break;

				default:
					voltageText = String.Format("{0:F1}", 120);
					currentText = String.Format("{0:F1}", .7);
					frequencyText = String.Format("{0:F1}", 60);
					break;
			}


			// AC Inputs
			E1FunctionCombo.SelectedIndex = 0;
			E1RmsText.Text = voltageText;
			E1FreqText.Text = frequencyText;
			E1PhaseText.Text = String.Format("{0:F1}", 0);
			E1DCText.Text = String.Format("{0:F1}", 0);

			E2FunctionCombo.SelectedIndex = 0;
			E2RmsText.Text = voltageText;
			E2FreqText.Text = frequencyText;
			E2PhaseText.Text = String.Format("{0:F1}", -120);
			E2DCText.Text = String.Format("{0:F1}", 0);

			E3FunctionCombo.SelectedIndex = 0;
			E3RmsText.Text = voltageText;
			E3FreqText.Text = frequencyText;
			E3PhaseText.Text = String.Format("{0:F1}", -240);
			E3DCText.Text = String.Format("{0:F1}", 0);

			E4FunctionCombo.SelectedIndex = 0;
			E4RmsText.Text = voltageText;
			E4FreqText.Text = frequencyText;
			E4PhaseText.Text = String.Format("{0:F1}", 0);
			E4DCText.Text = String.Format("{0:F1}", 0);

			// Current inputs
			I1FunctionCombo.SelectedIndex = 0;
			I1RmsText.Text = currentText;
			I1FreqText.Text = frequencyText;
			I1PhaseText.Text = String.Format("{0:F1}", 0);
			I1DCText.Text = String.Format("{0:F1}", 0);

			I2FunctionCombo.SelectedIndex = 0;
			I2RmsText.Text = currentText;
			I2FreqText.Text = frequencyText;
			I2PhaseText.Text = String.Format("{0:F1}", -120);
			I2DCText.Text = String.Format("{0:F1}", 0);

			I3FunctionCombo.SelectedIndex = 0;
			I3RmsText.Text = currentText;
			I3FreqText.Text = frequencyText;
			I3PhaseText.Text = String.Format("{0:F1}", -240);
			I3DCText.Text = String.Format("{0:F1}", 0);

			I4FunctionCombo.SelectedIndex = 0;
			I4RmsText.Text = currentText;
			I4FreqText.Text = frequencyText;
			I4PhaseText.Text = String.Format("{0:F1}", 0);
			I4DCText.Text = String.Format("{0:F1}", 0);

			// AI
			AI1FunctionCombo.SelectedIndex = 0;
			// The AI channels do not depend on the network: all four fields are "0.0" for every
			// network value.
			AI1RmsText.Text = String.Format("{0:F1}", 0);
			AI1FreqText.Text = String.Format("{0:F1}", 0);
			AI1PhaseText.Text = String.Format("{0:F1}", 0);
			AI1DCText.Text = String.Format("{0:F1}", 0);

			AI2FunctionCombo.SelectedIndex = 0;
			AI2RmsText.Text = String.Format("{0:F1}", 0);
			AI2FreqText.Text = String.Format("{0:F1}", 0);
			AI2PhaseText.Text = String.Format("{0:F1}", 0);
			AI2DCText.Text = String.Format("{0:F1}", 0);

			AI3FunctionCombo.SelectedIndex = 0;
			AI3RmsText.Text = String.Format("{0:F1}", 0);
			AI3FreqText.Text = String.Format("{0:F1}", 0);
			AI3PhaseText.Text = String.Format("{0:F1}", 0);
			AI3DCText.Text = String.Format("{0:F1}", 0);

			AI4FunctionCombo.SelectedIndex = 0;
			AI4RmsText.Text = String.Format("{0:F1}", 0);
			AI4FreqText.Text = String.Format("{0:F1}", 0);
			AI4PhaseText.Text = String.Format("{0:F1}", 0);
			AI4DCText.Text = String.Format("{0:F1}", 0);

			AI5FunctionCombo.SelectedIndex = 0;
			AI5RmsText.Text = String.Format("{0:F1}", 0);
			AI5FreqText.Text = String.Format("{0:F1}", 0);
			AI5PhaseText.Text = String.Format("{0:F1}", 0);
			AI5DCText.Text = String.Format("{0:F1}", 0);

			AI6FunctionCombo.SelectedIndex = 0;
			AI6RmsText.Text = String.Format("{0:F1}", 0);
			AI6FreqText.Text = String.Format("{0:F1}", 0);
			AI6PhaseText.Text = String.Format("{0:F1}", 0);
			AI6DCText.Text = String.Format("{0:F1}", 0);

			AI7FunctionCombo.SelectedIndex = 0;
			AI7RmsText.Text = String.Format("{0:F1}", 0);
			AI7FreqText.Text = String.Format("{0:F1}", 0);
			AI7PhaseText.Text = String.Format("{0:F1}", 0);
			AI7DCText.Text = String.Format("{0:F1}", 0);

			AI8FunctionCombo.SelectedIndex = 0;
			AI8RmsText.Text = String.Format("{0:F1}", 0);
			AI8FreqText.Text = String.Format("{0:F1}", 0);
			AI8PhaseText.Text = String.Format("{0:F1}", 0);
			AI8DCText.Text = String.Format("{0:F1}", 0);

			// Source-load switch
			sourceLoadCombo.SelectedIndex = 0;

			// Encoder
			encoderText.Text = String.Format("{0:F0}", 0);

			// Without this call, a later Cancel would restore the values saved before this
			// Initialize ran, not the defaults just written.
			SaveForm();
		}
		#endregion

		#region Events handlers

		/// <summary>
		/// The form is hidden rather than closed, so the same instance keeps its controls for the
		/// next showing.
		/// </summary>
		private void OnBtnOkClick(object sender, EventArgs e)
		{
			WriteParameters();
			this.Hide();
		}

		private void OnBtnCancelClick(object sender, EventArgs e)
		{
			// The snapshot is restored before hiding, so reopening the form shows the saved values
			// rather than the discarded edits.
			ResetForm();
			this.Hide();
		}

		private void OnBtnApplyClick(object sender, EventArgs e)
		{
			// The form stays open. SaveForm is not called here, so a later Cancel restores the
			// snapshot taken by the last SaveForm call, not the values just applied.
			WriteParameters();
		}

		private void OnAcNetworkSelectedIndexChanged(object sender, EventArgs e)
		{
			// The combo's index is cast straight to the enum, so the item order must match the
			// enum's numeric values. If the index is -1, the cast yields a value with no case in
			// Initialize, which falls to the default branch.
			network = (RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ACNetwork)((LVComboBox)sender).SelectedIndex;
			Initialize();
		}

		private void OnClosing(object sender, CancelEventArgs e)
		{
			// Cancelling the close keeps the form alive for reuse. Hiding it does not call
			// ResetForm, so any edits made before closing the window stay in the controls.
			e.Cancel = true;
			this.Hide();
		}
		#endregion


	}
}
