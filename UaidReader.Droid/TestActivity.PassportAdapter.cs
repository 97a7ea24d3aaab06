/*
 * Builds the fragment for each pager position. Several page types share one fragment class, whose
 * NewInstance is given the page type.
 */
namespace UaidReader.Droid
{
	using Android.Support.V4.App;
	using UaidReader.Droid.Common;
	using UaidReader.Droid.Fragments;

	public partial class TestActivity
	{
		private partial class PassportAdapter
		{
			/// <summary>
			/// Gives for each position the page MainActivity's pager shows there.
			/// </summary>
			public override Fragment GetItem(int position)
			{
				// Positions equal PageType values, so position 3 gives InputPin1.
				var pageType = (PageType)position;

				switch (pageType)
				{
					case PageType.Read:
						return new AccessTypeFragment();
					case PageType.InputCan:
					case PageType.InputPin1:
					case PageType.InputPin2:
						return PasswordInputFragment.NewInstance(pageType);
					case PageType.ChangePin1:
					case PageType.ChangePin2:
					case PageType.ResetPin1:
					case PageType.ResetPin2:
						return ChangePinFragment.NewInstance(pageType);
					case PageType.ChangePinPuk:
						return new ChangePinPukFragment();
					// Welcome, PassportInfo and any position outside the enum all show the welcome
					// page.
					default:
						return new WelcomeFragment();
				}
			}
		}
	}
}
