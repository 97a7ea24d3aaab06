/*
 * A ViewPager that never intercepts or consumes touches, so the user cannot swipe between pages;
 * pages change only from code such as SetCurrentItem. Touches still reach the views inside the
 * current page.
 */
using Android.Content;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;
using System;

namespace UaidReader.Droid
{

    class NonSwipeableViewPager : ViewPager
    {
        public NonSwipeableViewPager(Context context) : base(context)
        {
        }

        public NonSwipeableViewPager(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Constructor used by the Xamarin runtime when wrapping an existing Java instance.
        /// </summary>
        protected NonSwipeableViewPager(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return false;
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }
    }
}
