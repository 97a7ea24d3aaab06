/*
 * Fills the extended passport screen from the passport held on AppManager: English names, issue
 * and expiry dates, place of birth, registry number, and the latest registration place and
 * marriage, each with its change date. The views are filled once, when the view is created. If no
 * passport is loaded, the layout is shown exactly as inflated.
 */
namespace UaidReader.Droid.Fragments
{
    using Android.Graphics;
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Views;
    using Android.Widget;
    using UaidReader.Droid.Common;
    using UaidReader.Droid.Notifications;

    internal class AdvancedPassportInfoFragment : Fragment
    {
        private TextView firstNameEng, lastNameEng, issue, expire, palaceOfBirth, registryNumber, lastRegistrationPlace, lastMarriage;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.passport_fullinfo, null);

            firstNameEng = view.FindViewById<TextView>(Resource.Id.FirstNameEng);
            lastNameEng = view.FindViewById<TextView>(Resource.Id.LastNameEng);
            issue = view.FindViewById<TextView>(Resource.Id.Issue);
            expire = view.FindViewById<TextView>(Resource.Id.Expire);
            palaceOfBirth = view.FindViewById<TextView>(Resource.Id.PalaceOfBirth);
            registryNumber = view.FindViewById<TextView>(Resource.Id.RegistryNumber);
            lastRegistrationPlace = view.FindViewById<TextView>(Resource.Id.LastRegistrationPlace);
            lastMarriage = view.FindViewById<TextView>(Resource.Id.LastMarriage);

            var passport = AppManager.Instance.Passport;
            if (passport != null)
            {
                firstNameEng.Text = passport.FirstNameEng;
                lastNameEng.Text = passport.LastNameEng;
                // Dates print as a two-digit day, a two-digit month and a four-digit year,
                // separated by spaces.
                issue.Text = passport.Issue.ToString("dd MM yyyy");
                expire.Text = passport.Expiry.ToString("dd MM yyyy");
                palaceOfBirth.Text = passport.PalaceOfBirth;
                registryNumber.Text = passport.RegistryNumber;
                // Each text spans two lines: the value, then a date-of-change label and the date.
                // The date is nullable, so when it is null the ?. gives null, string.Format prints
                // that as empty, and the second line ends after the label.
                lastRegistrationPlace.Text = string.Format("{0}\nДата внесення змін: {1}", passport.LastRegistrationPlace, passport.LastRegistrationPlaceDate?.ToString("dd MM yyyy"));
                lastMarriage.Text = string.Format("{0}\nДата внесення змін: {1}", passport.LastMarriage, passport.LastMarriageDate?.ToString("dd MM yyyy"));
            }

            return view;
            }
    }
}
