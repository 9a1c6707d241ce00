/*
 * Passes samples one at a time through two second-order IIR sections in cascade, using
 * coefficients that the constructor picks once from the WAV sampling rate. Each section keeps its
 * two most recent intermediate values in its own state struct. For that reason CalculateIIR must
 * be called in sample order, and Init must clear the state before an unrelated signal is
 * processed.
 */
using TS_500PC.SoundLogic;
namespace SoundApp.SoundLogic
{

    public class CIIRFilter
    {
        public struct IIR_FILTER_FACTOR
        {
            public double A1, A2, B1, B2;
            public IIR_FILTER_FACTOR(double a1, double a2, double b1, double b2)
            {
                A1 = a1;
                A2 = a2;
                B1 = b1;
                B2 = b2;
            }
        }
        /// <summary>
        /// One full coefficient set: CM1 and CM2 are the two sections, G0 scales the input before
        /// the first section, and Fs records the rate the set belongs to.
        /// </summary>
        public struct IIR_FACTOR
        {
            public IIR_FILTER_FACTOR CM1, CM2;
            public double G0;
            public int Fs;
            public IIR_FACTOR(IIR_FILTER_FACTOR cm1, IIR_FILTER_FACTOR cm2, double g0, int fs)
            {
                CM1 = cm1;
                CM2 = cm2;
                G0 = g0;
                Fs = fs;
            }
        }
        /// <summary>
        /// UN1 is a section's intermediate value from the previous sample, and UN2 is the one from
        /// two samples back.
        /// </summary>
        public struct IIR_FILTER_UN
        {
            public double UN1, UN2;
            public IIR_FILTER_UN(double un1, double un2)
            {
                UN1 = un1;
                UN2 = un2;
            }
        }
        IIR_FACTOR IIRFactor;
        IIR_FILTER_UN IIR_UN1;
        IIR_FILTER_UN IIR_UN2;
        public int ConvertSamplingBase = 7056000;

        public CIIRFilter(CWaveHeader.Frequency fs)
        {
            switch (fs)
            {
                case CWaveHeader.Frequency.F8: IIRFactor = IIR_8K; break;
                case CWaveHeader.Frequency.F16: IIRFactor = IIR_16K; break;
                case CWaveHeader.Frequency.F22: IIRFactor = IIR_22K; break;
                case CWaveHeader.Frequency.F44: IIRFactor = IIR_44K; break;
            }
            IIR_UN1 = new IIR_FILTER_UN(0, 0);
            IIR_UN2 = new IIR_FILTER_UN(0, 0);
        }
        public void Init()
        {
            IIR_UN1.UN1 = 0;
            IIR_UN1.UN2 = 0;
            IIR_UN2.UN1 = 0;
            IIR_UN2.UN2 = 0;
        }
        /// <summary>
        /// Each section computes w = A1*UN1 + A2*UN2 + input, outputs w + B1*UN1 + B2*UN2, and then
        /// shifts w into its state; the first section's output is the second section's input.
        /// Example with the 8 kHz set and cleared state: an input of 1 gives y = G0 ≈ 0.00998, both
        /// sections pass that value through unchanged because their state is zero, and each stores
        /// 0.00998 as its UN1.
        /// </summary>
        public double CalculateIIR(double x)
        {
            double y1;
            double y = x * IIRFactor.G0;

            y1 = IIRFactor.CM1.A1 * IIR_UN1.UN1 + IIRFactor.CM1.A2 * IIR_UN1.UN2 + y;
            y = y1 + IIRFactor.CM1.B1 * IIR_UN1.UN1 + IIRFactor.CM1.B2 * IIR_UN1.UN2;
            // The state is shifted only after the output is formed, and UN2 is set before UN1 so
            // the older value is moved before it is overwritten.
            IIR_UN1.UN2 = IIR_UN1.UN1;
            IIR_UN1.UN1 = y1;
            y1 = IIRFactor.CM2.A1 * IIR_UN2.UN1 + IIRFactor.CM2.A2 * IIR_UN2.UN2 + y;
            y = y1 + IIRFactor.CM2.B1 * IIR_UN2.UN1 + IIRFactor.CM2.B2 * IIR_UN2.UN2;
            IIR_UN2.UN2 = IIR_UN2.UN1;
            IIR_UN2.UN1 = y1;
            return y;
        }
        /// <summary>
        /// サンプリング周波数：8kHz
        /// </summary>
        public static IIR_FACTOR IIR_8K = new IIR_FACTOR(new IIR_FILTER_FACTOR(1.9967686968, -0.99677436839, -1.9998108405, 1.0),
                        new IIR_FILTER_FACTOR(1.9990184701, -0.9990319293, -1.9999618241, 1.0),
                        0.9979525583300E-02, 8000);
        /// <summary>
        /// サンプリング周波数：16kHz
        /// </summary>
        public static IIR_FACTOR IIR_16K = new IIR_FACTOR(new IIR_FILTER_FACTOR(1.9935364816, -0.99355913172, -1.9992434646, 1.0),
            new IIR_FILTER_FACTOR(1.998010998, -0.9980648087, -1.9998472996, 1.0),
            0.99602240973E-02, 16000);
        /// <summary>
        /// サンプリング周波数：22.05kHz
        /// </summary>
        public static IIR_FACTOR IIR_22K = new IIR_FACTOR(new IIR_FILTER_FACTOR(1.9911117286, -0.9911544999, -1.9985699055, 1.0),
            new IIR_FILTER_FACTOR(1.9972384005, -0.99734009896, -1.9997113085, 1.0),
            0.99464447885E-02, 22050);
        /// <summary>
        /// サンプリング周波数：44.1kHz
        /// </summary>
        public static IIR_FACTOR IIR_44K = new IIR_FACTOR(new IIR_FILTER_FACTOR(1.9822167074, -0.98238704192, -1.9942854771, 1.0),
            new IIR_FILTER_FACTOR(1.9942812992, -0.99468754119, -1.9988454286, 1.0),
            0.99011745348E-02, 44100);
    }
}
