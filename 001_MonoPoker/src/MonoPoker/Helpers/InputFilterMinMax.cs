/*
 * Android input filter that accepts an edit only when the whole resulting text parses to an
 * integer within two bounds, which may be given in either order.
 */
using System;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Java.Lang;

namespace MonoPoker.Helpers
{
    public class InputFilterMinMax : Java.Lang.Object, IInputFilter
    {
        int _min;
        int _max;
        public InputFilterMinMax(int min, int max)
        {
            this._min = min;
            this._max = max;
        }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end,
                ISpanned dest, int dstart, int dend)
        {
            try
            {
                // Non-numeric text or int overflow throws and so rejects the edit. Deleting every
                // digit is kept, so the field can be cleared and typed again.
                string result = dest.ToString().Remove(dstart, dend - dstart).Insert(dstart, source.ToString());
                if (result.Length == 0)
                    return null;
                int input = int.Parse(result);
                // Returning null keeps the typed text. Every intermediate value must itself be in
                // range, so with bounds 10 and 100 a first keystroke of 5 is rejected.
                if (IsInRange(_min, _max, input))
                    return null;
            }
            catch (System.Exception)
            {
            }
            // Replacing the inserted text with an empty string drops the edit and leaves the field
            // as it was.
            return new Java.Lang.String("");
        }

        /// <summary>
        /// Bounds work in either order: (10, 100) and (100, 10) both accept 10 through 100, and
        /// equal bounds accept only that value.
        /// </summary>
        private bool IsInRange(int min, int max, int input)
        {
            if (max > min)
                return input >= min && input <= max;
            else
                return input >= max && input <= min;
        }
    }
}
