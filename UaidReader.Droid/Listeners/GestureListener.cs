using System;
using Android.Views;

namespace UaidReader.Droid.Listeners
{
    /// <summary>
    /// Turns a fling to the left or right and a single tap into events the activity handles.
    /// </summary>
    public class GestureListener : GestureDetector.SimpleOnGestureListener
    {
        public event Action LeftEvent;

        public event Action RightEvent;

        public event Action SingleTapEvent;

        /// <summary>
        /// A negative horizontal velocity is a fling to the left.
        /// </summary>
        public override bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
        {
            if (velocityX < 0)
            {
                this.LeftEvent?.Invoke();
            }
            else
            {
                this.RightEvent?.Invoke();
            }

            return true;
        }

        public override bool OnSingleTapUp(MotionEvent e)
        {
            this.SingleTapEvent?.Invoke();
            return true;
        }
    }
}
