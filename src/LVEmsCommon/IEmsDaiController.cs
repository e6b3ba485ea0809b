/*
 * Declares the operations a module controller offers beyond IController: reading the 9063 and 8960
 * serial numbers, CloseLVDAM, attaching a data table proxy, per-channel input ranges and
 * simulation signals, and the encoder mode, AC network, source/load switch and encoder value.
 */
using RaltaLia.Acq;
using RaltaLia.AcqInterfaces;
using RaltaLia.Instruments;

namespace RaltaLia.GarmeTec.LVEmsCommon
{
    /// <summary>
    /// The controller of one 9063 (data acquisition and control) with, on instance 0, the 8960
    /// and the 8540.
    /// </summary>
    public interface IEmsDaiController : IController
    {
        string GetModuleSerialNumber();
        string GetModule8960SerialNumber();
        void CloseLVDAM();
        void SetIDataTableProxy(IDataTableProxy dataTable);
        void SetAIInputRange(int channel, float min, float max);
        void SetInputRangeE(int channel, LVEmsGlobal.InputRangeE range);
        void SetInputRangeI(int channel, LVEmsGlobal.InputRangeI range);
        void SetEncoderPPR(LVEmsGlobal.EncoderEnum encoder);
        void SetACNetwork(LVEmsGlobal.ACNetwork network);
        void SetSimulationParameter(int channel, LVEmsSignal signal);
        void SetSourceLoadSwitch(int index);
        void SetEncoderValue(float value);
    }
}
