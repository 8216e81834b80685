/*
 * Edit field that passes every key reaching it before the input method to KeyEvent, and calls
 * OnKeyBoardGone when Back is released. Returning false lets the input method and normal handling
 * still process the key.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;

namespace MonoPoker.Helpers
{
    public class EditFeildWithSoftKeyEvent : EditText
    {
        internal Action OnKeyBoardGone = null;
        internal Action<object, Keycode, KeyEvent> KeyEvent = null;

        public EditFeildWithSoftKeyEvent(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public override bool OnKeyPreIme(Keycode keyCode, KeyEvent e)
        {
            this.KeyEvent?.Invoke(this, keyCode, e);
            if (keyCode == Keycode.Back && e.Action == KeyEventActions.Up)
            {
                this.OnKeyBoardGone?.Invoke();
            }
            return false;
        }
    }
}
