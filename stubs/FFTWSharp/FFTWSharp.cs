// Stands in for FFTWSharp, the .NET wrapper of the FFTW library, with only the members the
// programs call. The work is handed to Debian's single-precision FFTW (libfftw3f.so.3, package
// libfftw3-single3) through P/Invoke. FFTW's planner and wisdom functions are not thread-safe,
// so they run under one lock; executing distinct plans at the same time is safe.
using System;
using System.Runtime.InteropServices;

namespace FFTWSharp
{
    public enum fftw_direction
    {
        Forward = -1
    }

    public enum fftw_flags
    {
        Estimate = 64
    }

    /// <summary>
    /// Calls into libfftw3f.
    /// </summary>
    public static class fftwf
    {
        const string LIB = "libfftw3f.so.3";

        internal static readonly object _planner_lock = new object();

        [DllImport(LIB)]
        internal static extern IntPtr fftwf_malloc(IntPtr size);
        [DllImport(LIB)]
        internal static extern void fftwf_free(IntPtr p);
        [DllImport(LIB)]
        internal static extern IntPtr fftwf_plan_dft_1d(int n, IntPtr input, IntPtr output, int sign, uint flags);
        [DllImport(LIB)]
        internal static extern void fftwf_execute(IntPtr plan);
        [DllImport(LIB)]
        internal static extern void fftwf_destroy_plan(IntPtr plan);
        [DllImport(LIB)]
        static extern int fftwf_import_wisdom_from_filename(string filename);

        /// <summary>
        /// Loads planner wisdom from a file; a missing or unreadable file gives false.
        /// </summary>
        public static bool import_wisdom_from_filename(string filename)
        {
            lock (_planner_lock)
            {
                return fftwf_import_wisdom_from_filename(filename) != 0;
            }
        }
    }

    /// <summary>
    /// n complex floats (re, im interleaved) in memory allocated by FFTW.
    /// </summary>
    public class fftwf_complexarray
    {
        internal IntPtr _handle;
        int _length;

        public fftwf_complexarray(int n)
        {
            _length = n * 2;
            _handle = fftwf.fftwf_malloc(new IntPtr(n * 8));
        }

        ~fftwf_complexarray()
        {
            fftwf.fftwf_free(_handle);
        }

        public void SetData(float[] data)
        {
            Marshal.Copy(data, 0, _handle, _length);
        }

        public float[] GetData_Float()
        {
            float[] data = new float[_length];
            Marshal.Copy(_handle, data, 0, _length);
            return data;
        }
    }

    /// <summary>
    /// The double-precision array type; nothing of it is used.
    /// </summary>
    public class fftw_complexarray
    {
    }

    public class fftwf_plan
    {
        IntPtr _handle;

        public static fftwf_plan dft_1d(int n, fftwf_complexarray input, fftwf_complexarray output, fftw_direction direction, fftw_flags flags)
        {
            fftwf_plan plan = new fftwf_plan();
            lock (fftwf._planner_lock)
            {
                plan._handle = fftwf.fftwf_plan_dft_1d(n, input._handle, output._handle, (int)direction, (uint)flags);
            }
            return plan;
        }

        public void Execute()
        {
            fftwf.fftwf_execute(_handle);
        }

        ~fftwf_plan()
        {
            lock (fftwf._planner_lock)
            {
                fftwf.fftwf_destroy_plan(_handle);
            }
        }
    }
}
