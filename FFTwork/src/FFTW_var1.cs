/*
 * Builds FFT window coefficients and runs windowed transforms through FFTW_plan objects. Static
 * functions compute one window sample from its index and the window length. The private do_*
 * helpers fill a per-instance array once per window type, pass it to the plan's DoWindowFunc when
 * a plan is given, and return it. The FFT_with_window_func overloads reuse one lazily created
 * plan. The multith methods take the caller's plan and use the window stored by the four-argument
 * constructor.
 */
using System;
using System.Threading.Tasks;

namespace FFTwork
{
    public class FFTW_var1
    {
        /// <summary>
        /// Length of every cached window and of the plan this instance creates.
        /// </summary>
        int _fft_size;
        /// <summary>
        /// Lazy per-type caches of length _fft_size, never rebuilt once set. So the param of the
        /// first call for Kaiser, PlanckTaper, Exponential or DolphChebyshev determines that window
        /// for the life of the instance.
        /// </summary>
        double[] _prepared_blackman_harris, _prepared_blackman_nuttall, _prepared_flattop, _prepared_nuttall, _prepared_hamming, _prepared_sine, _prepared_planck_taper, _prepared_kaiser,
            _prepared_parzen, _prepared_exponential, _prepared_planck_bessel, _prepared_hann, _prepared_dolph_chebyshev;
        /// <summary>
        /// Created on the first FFT_with_window_func call; the multith methods never use it.
        /// </summary>
        FFTW_plan _plan;

        /// <summary>
        /// True only after the four-argument constructor; both byte-array multith methods throw a
        /// plain Exception while it is false.
        /// </summary>
        bool _can_multith;
        EFFTWindowing _multith_windowing;
        double _multith_windowing_param1, _multith_windowing_param2;
        /// <summary>
        /// Built at construction with no plan. It is null for Rectangular, DPSS2, Ultraspherical05
        /// and unlisted types, since do_window_function returns null for them.
        /// </summary>
        double[] _multith_window_func;

        

        /// <summary>
        /// Returns a new array without touching caches or plans. DolphChebyshev returns the whole
        /// window from the first pass, and fft_size 0 yields an empty array for every type. DPSS2,
        /// Ultraspherical05 and unlisted types leave every entry at zero.
        /// </summary>
        public static double[] GetWindowFunctionCoeff(EFFTWindowing fft_windowing, int fft_size, double parameter)
        {
            var window_func_coeff = new double[fft_size];
            for (var i = 0; i < fft_size; i++)
            {
                if (fft_windowing == EFFTWindowing.BlackmanHarris)
                {
                    window_func_coeff[i] = blackmanHarris(i, fft_size);
                }

                else if (fft_windowing == EFFTWindowing.BlackmanNuttall)
                {
                    window_func_coeff[i] = blackman_nuttall(i, fft_size);
                }

                else if (fft_windowing == EFFTWindowing.Flattop)
                {
                    window_func_coeff[i] = flattop(i, fft_size);
                }

                else if (fft_windowing == EFFTWindowing.DolphChebyshev)
                {
                    return DolphChebyshev(fft_size, parameter);
                }

                else if (fft_windowing == EFFTWindowing.DPSS2)
                {
                    continue;
                }
                
                else if (fft_windowing == EFFTWindowing.Exponential)
                {
                    // The edge value becomes exp(-parameter / 8.69). Example: fft_size 1024 and
                    // parameter 60 give tau = 512 * 8.69 / 60 ≈ 74.2, so index 0 gets exp(-512 /
                    // 74.2) ≈ 0.001.
                    window_func_coeff[i] = exponential(i, fft_size, (fft_size / 2) * 8.69 / parameter);
                }

                else if (fft_windowing == EFFTWindowing.Hamming)
                {
                    window_func_coeff[i] = hamming(i, fft_size);
                }

                else if (fft_windowing == EFFTWindowing.Hann)
                {
                    window_func_coeff[i] = hann(i, fft_size);
                }

                else if (fft_windowing == EFFTWindowing.Kaiser)
                {
                    window_func_coeff[i] = kaiser(i, fft_size, parameter);
                }

                else if (fft_windowing == EFFTWindowing.PlanckTaper)
                {
                    window_func_coeff[i] = planck_taper(i, fft_size, parameter);
                }

                else if (fft_windowing == EFFTWindowing.Rectangular)
                {
                    window_func_coeff[i] = 1.0;
                }

                else if (fft_windowing == EFFTWindowing.Sine)
                {
                    window_func_coeff[i] = sine(i, fft_size);
                }

                else if (fft_windowing == EFFTWindowing.Ultraspherical05)
                {
                    continue;
                }

                else if (fft_windowing == EFFTWindowing.PlanckBessel)
                {
                    // PlanckBessel ignores parameter and always uses sigma 0.1 and alpha 4.45, as
                    // do_planck_bessel does.
                    window_func_coeff[i] = planck_bessel(i, fft_size, 0.1, 4.45);
                }

                else if (fft_windowing == EFFTWindowing.Parzen)
                {
                    window_func_coeff[i] = parzen(i, fft_size);
                }

                else if (fft_windowing == EFFTWindowing.Nuttall)
                {
                    window_func_coeff[i] = nuttall(i, fft_size);
                }
            }
            return window_func_coeff;
        }

        /// <summary>
        /// Direct O(N²) magnitude spectrum: bin l sums data[n] times the cosine and sine of 2πln/N,
        /// then divides the magnitude by N. Example: {1, 1, 1, 1} gives bin 0 = 4 / 4 = 1 and
        /// near-zero values elsewhere.
        /// </summary>
        static double[] dft(double[] data)
        {
            int N = data.Length;
            double[] re = new double[N];
            double[] im = new double[N];
            double[] ret = new double[N];
            double ko = 2 * Math.PI / N;
            for (int l = 0; l < N; l++)
            {
                double lX = l * ko;
                for (int n = 0; n < N; n++)
                {
                    double lXnX = lX * n;
                    double c, s;
                       c = Math.Cos(lXnX);
                    s = Math.Sin(lXnX);
                    re[l] += data[n] * c;
                    im[l] += data[n] * s;
                }
                ret[l] = Math.Sqrt(re[l] * re[l] + im[l] * im[l]) / N;
            }
            return ret;
        }

        /// <summary>
        /// Inverse hyperbolic cosine from its log form; it is real only for x ≥ 1 and NaN for every
        /// x below 1.
        /// </summary>
        static double acosh(double x)
        {
            return Math.Log(x + Math.Sqrt(x * x - 1));
        }
        /// <summary>
        /// Samples an order m = n - 1 Chebyshev polynomial at n points, then one task per output
        /// sample sums a cosine series over them, and the result is scaled to 1 at the middle. db
        /// becomes the ratio 10^(db / 20), so 100 gives 100000. Because m is a divisor, n must be
        /// at least 2.
        /// </summary>
        static double[] DolphChebyshev(int n, double db)
        {
            double[] win = new double[n];
            var tasks = new Task[n];
            int i, i1;
            double norm_factor;

            var m = n - 1;
            double[] t_array = new double[n];
            double[] w_array = new double[n];
            for (i = 0; i < n; ++i)
            {
                t_array[i] = Math.PI * (i - 0.5 * m) / n;
                // x0 = cosh(acosh(ratio) / m) scales the cosine so that, where t = 0 and w = x0,
                // cosh(m * acosh(x0)) equals the ratio exactly.
                var w = Math.Cosh(acosh(Math.Pow(10, db / 20)) / m) * Math.Cos(t_array[i]);
                w_array[i] = Math.Abs(w) <= 1
                    ? w_array[i] = Math.Cos(m * Math.Acos(w))
                    : w_array[i] = Math.Cosh(m * acosh(w));
            }
            for (i1 = 0; i1 < n; ++i1)
            {
                // Copies the loop variable so each lambda captures its own index; i1 is shared by
                // all lambdas and keeps advancing.
                int win_index = i1;
                
                // Each task writes only win[win_index] and reads arrays that are no longer written, so
                // the tasks need no locking.
                tasks[win_index] = Task.Factory.StartNew(() =>
                {
                    win[win_index] = 0;

                    for (int i2 = 0; i2 < n; i2++)
                    {
                        win[win_index] += w_array[i2] * Math.Cos(t_array[i2] * (win_index - 0.5 * m) * 2);
                    }
                });
            }

            Task.WaitAll(tasks);
            // Sets the sample at integer index n / 2 to exactly 1; for even n that is the upper of
            // the two middle samples.
            norm_factor = 1.0 / win[n / 2];
            for (i = 0; i < n; ++i)
            {
                win[i] *= norm_factor;
            }
            return win;
        }

        /// <summary>
        /// Periodic form over N, not N - 1: n = 0 gives 0, n = N / 2 gives 1, and index N - 1 is
        /// not 0.
        /// </summary>
        public static double hann(int n, int N)
        {
            return 0.5 * (1 - Math.Cos(2 * Math.PI * n / N));
        }

        public static double planck_bessel(int n, int N, double sigma, double alpha)
        {
            return planck_taper(n, N, sigma) * kaiser(n, N, alpha);
        }

        /// <summary>
        /// Decay from integer centre N / 2. Example: N = 8, tau = 2, n = 0 gives exp(-4 / 2) ≈
        /// 0.135.
        /// </summary>
        public static double exponential(int n, int N, double tau)
        {
            return Math.Exp(-1 * Math.Abs(n - (N / 2)) * (1 / tau));
        }

        /// <summary>
        /// Gegenbauer recurrence: orders 2 and up need precalced[N - 1] and precalced[N - 2]
        /// already computed for the same x and alpha. Order 2 gives 2α(1 + α)x² - α.
        /// </summary>
        private static double ultraspherical_polynom(double N, double alpha, double x, double[] precalced)
        {
            if (N == 0)
                return 1;

            if (N == 1)
                return 2 * alpha * x;

            return 1 / N * (2 * x * (N + alpha - 1) * precalced[(int)N - 1] - precalced[(int)N - 2] * (N + 2 * alpha - 2));

        }
        /// <summary>
        /// Sample n of a window of length N + 1. It takes the order-N polynomial at x_0, adds twice
        /// a cosine sum of it at x_0 cos(kπ / (N + 1)) for k = 1..N/2, and divides the total by N +
        /// 1. Each evaluation refills the table from order 0, so the recurrence finds the lower
        /// orders at the same argument.
        /// </summary>
        public static double ultraspherical(int n, double N, double alpha, double x_0)
        {
            double[] precalculated_polynoms;
            double sum= 0;

            precalculated_polynoms = new double[(int)N + 1];

            for (var k = 1; k <= N / 2; k++)
            {
                for (var i = 0; i <= N; i++)
                {
                    precalculated_polynoms[i] = ultraspherical_polynom(i, alpha, x_0 * Math.Cos(k * Math.PI / (N + 1)), precalculated_polynoms);
                }
                // Only the top order N enters the sum, weighted by the cosine of n; the lower
                // entries are scratch space that is overwritten for the next k.
                sum += precalculated_polynoms[(int)N] * Math.Cos(2 * Math.PI * n * k / (N + 1));
            }
            // Refills the table at x_0, since the loop above left values for the last k.
            for (var i = 0; i <= N; i++)
            {
                precalculated_polynoms[i] = ultraspherical_polynom(i, alpha, x_0, precalculated_polynoms);
            }
            return 1 / (N + 1) * (ultraspherical_polynom(N, alpha, x_0, precalculated_polynoms) + 2 * sum);
        }
        /// <summary>
        /// Inner form up to |n| = L / 4, outer cubic beyond; both give 0.25 at that point, so the
        /// pieces join.
        /// </summary>
        private static double parzen_kernel(double n, double L)
        {
            if (Math.Abs(n) >= 0 && Math.Abs(n) <= L / 4)
                return 1 - 6 * Math.Pow(n / (L / 2), 2) * (1 - Math.Abs(n) / (L / 2));
            return 2 * Math.Pow((1 - Math.Abs(n) / (L / 2)), 3);
        }
        /// <summary>
        /// Centre at integer N / 2, with L = N + 1. Example N = 8: n = 4 gives 1, while n = 0
        /// (offset -4, beyond 2.25) gives 2(1 - 4 / 4.5)³ ≈ 0.0027.
        /// </summary>
        public static double parzen(int n, int N)
        {
            return parzen_kernel(n - N / 2, N + 1);
        }
        /// <summary>
        /// Symmetric four-term cosine sum over N - 1, so indices 0 and N - 1 match and N must
        /// exceed 1. At i = 0: 0.35875 - 0.48829 + 0.14128 - 0.01168 = 0.00006.
        /// </summary>
        public static double blackmanHarris(int i, int N)
        {
            double alpha0 = 0.35875, alpha1 = 0.48829, alpha2 = 0.14128, alpha3 = 0.01168;

            double val = (2 * Math.PI * i) / (N - 1);

            return alpha0 - alpha1 * Math.Cos(val) + alpha2 * Math.Cos(2 * val) - alpha3 * Math.Cos(3 * val);
        }
        /// <summary>
        /// At the centre, val = π flips the odd cosines, so the coefficients add to about 1.0. At i
        /// = 0 they give about -0.00042, slightly below zero.
        /// </summary>
        public static double flattop(int i, int N)
        {

            double alpha0 = 0.21557895, alpha1 = 0.41663158, alpha2 = 0.277263158, alpha3 = 0.083578947, alpha4 = 0.006947368;

            double val = (2 * Math.PI * i) / (N - 1);

            return alpha0 - alpha1 * Math.Cos(val) + alpha2 * Math.Cos(2 * val) - alpha3 * Math.Cos(3 * val) + alpha4 * Math.Cos(4*val);
        }

        /// <summary>
        /// Raised cosine over N - 1: the edges are 0.53836 - 0.46164 = 0.07672, and the centre,
        /// where val = π, reaches 1.0.
        /// </summary>
        public static double hamming(int i, int N)
        {

            double alpha = 0.53836, beta = 0.46164;

            double val = (2 * Math.PI * i) / (N - 1);

            return alpha - beta * Math.Cos(val);
        }
        /// <summary>
        /// Periodic like hann: i = 0 gives 0 and i = N / 2 gives 1.
        /// </summary>
        public static double sine(int i, int N)
        {
            return Math.Sin(Math.PI * i / N);
        }
        /// <summary>
        /// Rises over the first sigma * N samples, holds 1 up to N / 2, and mirrors later indices
        /// through N - i. Example N = 100, sigma = 0.1: i = 5 gives z = 0, so 0.5. i = 2 gives z =
        /// 5 - 1.25 = 3.75, about 0.023. i = 95 returns the value for 5.
        /// </summary>
        public static double planck_taper(int i, int N, double sigma)
        {
            if (i == 0)
                return 0.0;

            else if (i >= 1 && i < sigma * N)
            {
                var z_plus_eps = sigma * (N / (double)(i)) - (sigma * N / ((sigma * N) - i));
                return (1 / (1 + Math.Exp(z_plus_eps)));
            }
            else if (i >= sigma * N && i <= N / 2)
                return 1.0;
            else
            {
                return planck_taper(N - i, N, sigma);
            }
        }

        /// <summary>
        /// k must be non-negative. The Bessel series squares the result: 12!² ≈ 2.29e17 fits a
        /// long, but 13!² ≈ 3.9e19 does not.
        /// </summary>
        public static long factorial(long k)
        {
            if (k == 0)
                return 1;
            else
                return (k * factorial(k - 1));
        }
        /// <summary>
        /// Truncated series: the sum over k = 0..max_k of (z² / 4)^k / (k!)². z = 0 gives exactly
        /// 1.
        /// </summary>
        public static double modified_bessel_first_kind_zero_order(double z, int max_k = 12)
        {
            double sum = 0.0;
            for (var k = 0; k <= max_k; ++k)
            {
                var factorial_squared = factorial(k) * factorial(k);
                var power_term = Math.Pow(z * z / 4.0, k);
                sum += power_term / factorial_squared;
            }

            return sum;
        }
        public static double kaiser(int i, int N, double alpha)
        {
            var denom = modified_bessel_first_kind_zero_order(Math.PI * alpha, 12);
            var k = 2.0 * i / N - 1;
            k = 1 - k * k;

            var numerator = modified_bessel_first_kind_zero_order(Math.PI * alpha * Math.Pow(k, 0.5), 12);

            return numerator / denom;
        }

        public static double nuttall(int i, int N)
        {
            double alpha0 = 0.355768, alpha1 = 0.487396, alpha2 = 0.144232, alpha3 = 0.012604;

            double val = (2 * Math.PI * i) / (N - 1);

            return alpha0 - alpha1 * Math.Cos(val) + alpha2 * Math.Cos(2 * val) - alpha3 * Math.Cos(3 * val);
        }
        public static double blackman_nuttall(int i, int N)
        {
            double alpha0 = 0.3635819, alpha1 = 0.4891775, alpha2 = 0.1365995, alpha3 = 0.0106411;

            double val = (2 * Math.PI * i) / (N - 1);

            return alpha0 - alpha1 * Math.Cos(val) + alpha2 * Math.Cos(2 * val) - alpha3 * Math.Cos(3 * val);
        }



        /// <summary>
        /// Calling do_window_function with a null plan only fills and returns the matching cache.
        /// Later multith calls for cached types therefore only read it.
        /// </summary>
        public FFTW_var1(int fft_size, EFFTWindowing windowing, double param, double param_2)
        {
            _fft_size = fft_size;
            
            _multith_window_func = do_window_function(null, windowing, param);            
            _can_multith = true;
            _multith_windowing = windowing;
            _multith_windowing_param1 = param;
            _multith_windowing_param2 = param_2;
        }
        /// <summary>
        /// Leaves _can_multith false, so the byte-array multith methods throw.
        /// </summary>
        public FFTW_var1(int fft_size)
        {
            _fft_size = fft_size;
        }
        public void Init(int fft_size)
        {
            
        }

        /// <summary>
        /// Big-endian signed 24-bit read; position + 2 must be in range. FF FF FE gives 0xFFFFFE
        /// with bit 23 set, so the top byte fills with ones and the result is -2. 00 00 01 gives 1.
        /// </summary>
        static int Bit24ToInt32(byte[] byteArray, int position)
        {
            int toReturn = ((0xFF & byteArray[position]) << 16) | (((0xFF & byteArray[position + 1]) << 8) | ((0xFF & byteArray[position + 2])));

            if ((toReturn & 0x800000) > 0)
                toReturn |= unchecked((int)0xFF000000);
            else
                toReturn &= 0x00FFFFFF;

            return toReturn;
        }

        /// <summary>
        /// values go into fread before windowing because do_window_function works through the plan,
        /// not on values. ZeroOUT, loading fin into mfin and Execute then follow before mfout is
        /// read.
        /// </summary>
        public float[]FFT_with_window_func(float[] values, EFFTWindowing fft_windowing, double param, double param_2)
        {
            if (_plan == null)
                _plan = new FFTW_plan(_fft_size);
            _plan.fread = values;

            do_window_function(_plan, fft_windowing, param);
            
            _plan.ZeroOUT();
            _plan.mfin.SetData(_plan.fin);
            _plan.mplan.Execute();
            return _plan.mfout.GetData_Float();
        }
        /// <summary>
        /// Each call writes plan.fread, so concurrent callers need separate plans. _can_multith is
        /// not checked here.
        /// </summary>
        public float[] FFT_with_window_func_multith(FFTW_plan plan, float[] values)
        {
            plan.fread = values;

            do_window_function(plan, _multith_windowing, _multith_windowing_param1);

            plan.ZeroOUT();
            plan.mfin.SetData(plan.fin);
            plan.mplan.Execute();
            return plan.mfout.GetData_Float();
        }

        /// <summary>
        /// Takes the constructor's window array instead of calling do_window_function, and makes no
        /// ZeroOUT call.
        /// </summary>
        public float[] FFT_with_window_func_multith_mem_economy(FFTW_plan_economy plan, byte[] read_array, int offset, int bits_per_sample, bool is_float)
        {
            if (!_can_multith)
                throw new Exception();
                       
            plan.DoPrepareWithWindowFunc(read_array, offset, bits_per_sample, is_float, _multith_window_func);

            plan.mfin.SetData(plan.fin);
            plan.mplan.Execute();
            return plan.mfout.GetData_Float();
        }

        /// <summary>
        /// DoOverlap fills plan.fread, which the float overload then windows and transforms.
        /// </summary>
        public float[] FFT_with_window_func_multith(FFTW_plan plan, byte[] read_array, int size_to_replace, int size_to_read, int bits_per_sample, bool is_float)
        {
            if (!_can_multith)
                throw new Exception();

            plan.DoOverlap(read_array, size_to_replace, size_to_read, bits_per_sample, is_float);


            return FFT_with_window_func_multith(plan, plan.fread);
        }
        /// <summary>
        /// Same steps on the instance plan, which must exist before DoOverlap can fill its fread.
        /// </summary>
        public float[] FFT_with_window_func(byte[] read_array, int size_to_replace, int size_to_read, int bits_per_sample, bool is_float, EFFTWindowing fft_windowing, double param, double param_2)
        {
            if (_plan == null)
                _plan = new FFTW_plan(_fft_size);
            _plan.DoOverlap(read_array, size_to_replace, size_to_read, bits_per_sample, is_float);
            return FFT_with_window_func(_plan.fread, fft_windowing, param, param_2);
        }

        /// <summary>
        /// Returns the cached array, or null for Rectangular, DPSS2, Ultraspherical05 and unlisted
        /// types. Rectangular still calls DoRectangularWindowFunc on a given plan.
        /// </summary>
        private double[]do_window_function(FFTW_plan plan, EFFTWindowing fft_windowing, double param)
        {
            if (fft_windowing == EFFTWindowing.BlackmanHarris)
            {
                return do_blackman_harris(plan);
            }

            else if (fft_windowing == EFFTWindowing.BlackmanNuttall)
            {
                return do_blackman_nuttall(plan);
            }

            else if (fft_windowing == EFFTWindowing.Flattop)
            {
                return do_flattop(plan);
            }

            else if (fft_windowing == EFFTWindowing.DolphChebyshev)
            {
                return do_dolph_chebyshev(param, plan);
            }

            else if (fft_windowing == EFFTWindowing.DPSS2)
            {
                return null;
            }

            else if (fft_windowing == EFFTWindowing.Exponential)
            {
                return do_exponential(param, plan);               
            }

            else if (fft_windowing == EFFTWindowing.Hamming)
            {
                return do_hamming(plan);
            }

            else if (fft_windowing == EFFTWindowing.Hann)
            {
                return do_hann(plan);
            }

            else if (fft_windowing == EFFTWindowing.Kaiser)
            {
                return do_kaiser(param, plan);
                
            }

            else if (fft_windowing == EFFTWindowing.PlanckTaper)
            {
                return do_planck_taper(param, plan);
                
            }

            else if (fft_windowing == EFFTWindowing.Rectangular)
            {
                return do_rectangular(plan);
            }

            else if (fft_windowing == EFFTWindowing.Sine)
            {
                return do_sine(plan);
            }

            else if (fft_windowing == EFFTWindowing.Ultraspherical05)
            {
                return null;
            }

            else if (fft_windowing == EFFTWindowing.PlanckBessel)
            {
                return do_planck_bessel(plan);
            }

            else if (fft_windowing == EFFTWindowing.Parzen)
            {
                return do_parzen(plan);
            }

            else if (fft_windowing == EFFTWindowing.Nuttall)
            {
                return do_nuttall(plan);
            }

            return null;
        }
        

        /// <summary>
        /// The first call runs DolphChebyshev, which starts one task per sample; later calls reuse
        /// the array whatever param is.
        /// </summary>
        private double[] do_dolph_chebyshev(double param, FFTW_plan plan)
        {
            if (_prepared_dolph_chebyshev == null)
                _prepared_dolph_chebyshev = DolphChebyshev(_fft_size, param);
            if (plan != null)
                plan.DoWindowFunc(_prepared_dolph_chebyshev);

            return _prepared_dolph_chebyshev;
        }

        /// <summary>
        /// Pattern shared by the do_* helpers: fill the cache once, apply it to the plan only when
        /// one is given, and return it either way.
        /// </summary>
        private double[] do_hann(FFTW_plan plan)
        {
            if (_prepared_hann == null)
            {
                _prepared_hann = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_hann[j] = hann(j, _fft_size);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_hann);

            return _prepared_hann;
        }

        private double[] do_planck_bessel(FFTW_plan plan)
        {
            if (_prepared_planck_bessel == null)
            {
                _prepared_planck_bessel = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_planck_bessel[j] = planck_bessel(j, _fft_size, 0.1, 4.45);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_planck_bessel);

            return _prepared_planck_bessel;
        }

        private double[] do_exponential(double param, FFTW_plan plan)
        {
            if (_prepared_exponential == null)
            {
                _prepared_exponential = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_exponential[j] = exponential(j, _fft_size, (_fft_size / 2) * 8.69 / param);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_exponential);

            return _prepared_exponential;
        }

        private double[] do_parzen(FFTW_plan plan)
        {
            if (_prepared_parzen == null)
            {
                _prepared_parzen = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_parzen[j] = parzen(j, _fft_size);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_parzen);

            return _prepared_parzen;
        }

        /// <summary>
        /// param is used as alpha for every index.
        /// </summary>
        private double[] do_kaiser(double param, FFTW_plan plan)
        {
            if (_prepared_kaiser == null)
            {
                _prepared_kaiser = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_kaiser[j] = kaiser(j, _fft_size, param);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_kaiser);

            return _prepared_kaiser;
        }

        /// <summary>
        /// param is sigma; 0.1 tapers roughly the first and last tenth of the window.
        /// </summary>
        private double[] do_planck_taper(double param, FFTW_plan plan)
        {
            if (_prepared_planck_taper == null)
            {
                _prepared_planck_taper = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_planck_taper[j] = planck_taper(j, _fft_size, param);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_planck_taper);

            return _prepared_planck_taper;
        }

        private double[] do_blackman_harris(FFTW_plan plan)
        {
            if (_prepared_blackman_harris == null)
            {
                _prepared_blackman_harris = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_blackman_harris[j] = blackmanHarris(j, _fft_size);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_blackman_harris);

            return _prepared_blackman_harris;
        }

        private double[] do_blackman_nuttall(FFTW_plan plan)
        {
            if (_prepared_blackman_nuttall == null)
            {
                _prepared_blackman_nuttall = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_blackman_nuttall[j] = blackman_nuttall(j, _fft_size);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_blackman_nuttall);

            return _prepared_blackman_nuttall;
        }

        private double[] do_flattop(FFTW_plan plan)
        {
            if (_prepared_flattop == null)
            {
                _prepared_flattop = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_flattop[j] = flattop(j, _fft_size);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_flattop);

            return _prepared_flattop;
        }

        private double[] do_nuttall(FFTW_plan plan)
        {
            if (_prepared_nuttall == null)
            {
                _prepared_nuttall = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_nuttall[j] = nuttall(j, _fft_size);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_nuttall);
            return _prepared_nuttall;
        }

        /// <summary>
        /// No cache: the plan has its own rectangular routine. The null return leaves
        /// _multith_window_func null for this type.
        /// </summary>
        private double[] do_rectangular(FFTW_plan plan)
        {
            if (plan != null)
                plan.DoRectangularWindowFunc();

            return null;
        }
        private double[] do_sine(FFTW_plan plan)
        {
            if (_prepared_sine == null)
            {
                _prepared_sine = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_sine[j] = sine(j, _fft_size);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_sine);

            return _prepared_sine;
        }
        /// <summary>
        /// Symmetric N - 1 form, unlike do_hann and do_sine, which use the periodic N form.
        /// </summary>
        private double[] do_hamming(FFTW_plan plan)
        {
            if (_prepared_hamming == null)
            {
                _prepared_hamming = new double[_fft_size];
                for (var j = 0; j < _fft_size; j++)
                {
                    _prepared_hamming[j] = hamming(j, _fft_size);
                }
            }
            if (plan != null)
                plan.DoWindowFunc(_prepared_hamming);

            return _prepared_hamming;
        }

    }   
}
