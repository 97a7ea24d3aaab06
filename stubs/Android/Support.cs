// Stand-in for the v4 support library (Android.Support.V4.App, Android.Support.V4.View) and the
// DK.Ostebaronen ViewPagerIndicator's tab indicator.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.App
{
    public class FragmentActivity : Activity
    {
        public FragmentManager SupportFragmentManager { get; } = new FragmentManager();
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal readonly Dictionary<string, Fragment> Fragments = new Dictionary<string, Fragment>();
    }

    public class Fragment : Java.Lang.Object
    {
        public FragmentActivity Activity { get; internal set; }

        public Bundle Arguments { get; set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual Android.Views.View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnViewStateRestored(Bundle savedInstanceState)
        {
        }
    }

    public abstract class FragmentPagerAdapter : Java.Lang.Object
    {
        private readonly FragmentManager manager;

        protected FragmentPagerAdapter(FragmentManager fm)
        {
            this.manager = fm;
        }

        public abstract int Count { get; }

        public abstract Fragment GetItem(int position);

        public virtual Java.Lang.ICharSequence GetPageTitleFormatted(int position)
        {
            return null;
        }

        /// <summary>
        /// The fragment of a position is made once, kept in the FragmentManager under the pager's
        /// id and the position, and created then.
        /// </summary>
        internal Fragment Instantiate(ViewPager pager, int position)
        {
            string name = "android:switcher:" + pager.Id + ":" + position;
            if (!this.manager.Fragments.TryGetValue(name, out Fragment fragment))
            {
                fragment = this.GetItem(position);
                fragment.Activity = (FragmentActivity)pager.Context;
                this.manager.Fragments[name] = fragment;
                fragment.OnCreate(null);
            }

            return fragment;
        }
    }
}

namespace Android.Support.V4.View
{
    /// <summary>
    /// Shows the current page only: each time a page becomes current its fragment makes its view
    /// anew. A swipe moves one page.
    /// </summary>
    public class ViewPager : ViewGroup
    {
        private const float SwipeDistance = 100;

        private FragmentPagerAdapter adapter;

        private float downX;

        public ViewPager(Context context)
            : base(context)
        {
        }

        public ViewPager(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// Ignores the Java reference and ownership and sets no context, unlike Xamarin, which
        /// wraps the given Java object.
        /// </summary>
        protected ViewPager(IntPtr javaReference, JniHandleOwnership transfer)
            : base(null)
        {
        }

        public FragmentPagerAdapter Adapter
        {
            get
            {
                return this.adapter;
            }

            set
            {
                this.adapter = value;
                this.Show(0);
            }
        }

        public int CurrentItem { get; private set; }

        public void SetCurrentItem(int item, bool smoothScroll)
        {
            // The smoothScroll flag is ignored and the page switches at once, while the support
            // library's ViewPager animates the scroll when it is true.
            if (item != this.CurrentItem)
            {
                this.Show(item);
            }
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            if (e.Action == MotionEventActions.Down)
            {
                this.downX = e.X;
            }
            else if (Math.Abs(e.X - this.downX) > SwipeDistance)
            {
                // A swipe here is any event more than 100 units from the down point, with no fling
                // velocity or settling, unlike the support library's ViewPager.
                this.SetCurrentItem(this.CurrentItem + (e.X < this.downX ? 1 : -1), true);
            }

            return true;
        }

        private void Show(int item)
        {
            this.CurrentItem = Math.Max(0, Math.Min(item, this.adapter.Count - 1));
            Android.Support.V4.App.Fragment fragment = this.adapter.Instantiate(this, this.CurrentItem);
            this.RemoveAllViews();
            this.AddView(fragment.OnCreateView(((Activity)this.Context).LayoutInflater, this, null));
            fragment.OnViewStateRestored(null);
        }
    }
}

namespace DK.Ostebaronen.Droid.ViewPagerIndicator
{
    public interface IPageIndicator
    {
        void SetViewPager(ViewPager view);
    }

    /// <summary>
    /// Shows the pager's page titles; the current one in brackets.
    /// </summary>
    public class TabPageIndicator : View, IPageIndicator
    {
        private ViewPager pager;

        public TabPageIndicator(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        internal string Tabs => string.Join(" ", Enumerable.Range(0, this.pager.Adapter.Count)
            .Select(i => string.Format(i == this.pager.CurrentItem ? "[{0}]" : "{0}", this.pager.Adapter.GetPageTitleFormatted(i))));

        public void SetViewPager(ViewPager view)
        {
            // Only stores the pager, while the library's TabPageIndicator throws when the pager
            // has no adapter and builds its tab views from the titles.
            this.pager = view;
        }
    }
}
