/*
 * Inflates the passport change-history screen and looks up its registration-place and marriage
 * text views. Nothing is written to those views here, so the screen shows whatever the layout
 * holds.
 */
namespace UaidReader.Droid.Fragments
{
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Views;
    using Android.Widget;

    public class ChangedPassportInfoFragment : Fragment
    {
        private TextView registrationPlaces, marriages;		

		public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
            View view = inflater.Inflate(Resource.Layout.passport_changinginfo, null);
            // Uses the same ids as the extended screen, looked up in this layout.
            registrationPlaces = view.FindViewById<TextView>(Resource.Id.LastRegistrationPlace);
            marriages = view.FindViewById<TextView>(Resource.Id.LastMarriage);

            return view;
		}
    }
}
