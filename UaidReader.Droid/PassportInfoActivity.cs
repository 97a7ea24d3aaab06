/*
 * Shows the read passport data as two tabbed pages: a TabPageIndicator is bound to a ViewPager
 * whose adapter returns a basic or an advanced info fragment. The side menu is sized like the main
 * screen's, and its icon acts as Back. Back sets Result.Ok before finishing, so the calling
 * activity can react to the return.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Android.Views;
using Android.Widget;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using System;
using UaidReader.Droid.Fragments;
using Fragment = Android.Support.V4.App.Fragment;

namespace UaidReader.Droid
{
    [Activity(Label = "PassportInfoActivity", Theme = "@style/Theme.PageIndicatorDefaults")]
    public class PassportInfoActivity : FragmentActivity
    {

        private class PassportInfoAdapter : FragmentPagerAdapter 
        {
      
            /// <summary>
            /// Tab count follows the Content titles, so there are two pages.
            /// </summary>
            public override int Count => Content.Length;

            private static readonly string[] Content = new[] { "Базові дані", "Розширені дані"} ;

            public PassportInfoAdapter(FragmentManager fm) : base(fm) { }

            /// <summary>
            /// Position 1 gives the advanced data page; any other position gives the basic one.
            /// </summary>
            public override Fragment GetItem(int position)
                =>  position == 1 ? new AdvancedPassportInfoFragment() : 
                new BasePassportInfoFragment();

            /// <summary>
            /// Titles are taken modulo the array length and upper-cased, e.g. position 3 uses
            /// Content[1].
            /// </summary>
            public override Java.Lang.ICharSequence GetPageTitleFormatted(int position)
                => new Java.Lang.String(Content[position % Content.Length].ToUpper());
        }

        private FragmentPagerAdapter adapter;
        protected ViewPager pager;
        protected IPageIndicator indicator;

        private bool isSingleTapFired = false;
        private int intDisplayWidth;
        private LinearLayout menuLayout;
        private ImageView menuIconImageView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Window.RequestFeature(Android.Views.WindowFeatures.NoTitle);
            SetContentView(Resource.Layout.PassportInfo);

            adapter = new PassportInfoAdapter(SupportFragmentManager);

            pager = FindViewById<ViewPager>(Resource.Id.viewPager);
            pager.Adapter = adapter;

            indicator = FindViewById<TabPageIndicator>(Resource.Id.indicator);
            indicator.SetViewPager(pager);

            menuLayout = FindViewById<LinearLayout>(Resource.Id.menuLayout);
            menuIconImageView = FindViewById<ImageView>(Resource.Id.menuIconImageView);
            Display display = WindowManager.DefaultDisplay;
            Point size = new Point();
            display.GetSize(size);
            intDisplayWidth = size.X;
            // Same rule as the main screen: two thirds of the screen width, e.g. 1080 px gives 720
            // px.
            intDisplayWidth = intDisplayWidth - (intDisplayWidth / 3);

            using (var lay = (RelativeLayout.LayoutParams)menuLayout.LayoutParameters)
            {
                lay.Width = intDisplayWidth;
                lay.Height = ViewGroup.LayoutParams.MatchParent;
                menuLayout.LayoutParameters = lay;
            }

            menuIconImageView.Click += (object sender, EventArgs args) =>
            {
                OnBackPressed();
            };
        }




        public override void OnBackPressed()
        {
            // The result must be set before Finish for the caller to receive Result.Ok.
            SetResult(Result.Ok);
            Finish();
        }
    }
}
