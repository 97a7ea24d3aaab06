/*
 * Hosts a ViewPager backed by a fragment pager adapter whose page count comes from a fixed list of
 * eleven page names. OnCreate removes the title bar, sets the welcome layout and attaches the
 * adapter to the pager found in that layout.
 */
namespace UaidReader.Droid
{
	using Android.App;
	using Android.OS;
	using Android.Support.V4.App;
	using Android.Support.V4.View;
	using Android.Views;

	[Activity(Label = "TestActivity", MainLauncher = false)]
	public partial class TestActivity : FragmentActivity
	{
		private FragmentPagerAdapter adapter;
		protected ViewPager pager;
		private partial class PassportAdapter : FragmentPagerAdapter
		{
			private static readonly string[] Content = new string[]
			{
				"Welcome",
				"Read",
				"InputCan",
				"InputPin1",
				"InputPin2",
				"ChangePin1",
				"ChangePin2",
				"ResetPin1",
				"ResetPin2",
				"ChangePinPuk",
				"PassportInfo",
			};

			public PassportAdapter(Android.Support.V4.App.FragmentManager fm) : base(fm)
			{
			}

			public override int Count
			{
				get
				{
					return Content.Length;
				}
			}
		}
		protected override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
			// RequestFeature has to be called before SetContentView, because Android throws if
			// window features are requested after content has been added.
			this.Window.RequestFeature(WindowFeatures.NoTitle);
			this.SetContentView(Resource.Layout.activity_welcome);
			adapter = new PassportAdapter(SupportFragmentManager);
			pager = FindViewById<ViewPager>(Resource.Id.pager);
			pager.Adapter = adapter;
		}
	}
}
