/*
 * Shows a choice screen for how the card will be opened: by CAN, by PIN1 or by PIN2. Each button
 * click stores the chosen access type on the shared AppManager instance, then asks the hosting
 * MainActivity to switch to the matching input page.
 */
namespace UaidReader.Droid.Fragments
{
    using Android.OS;
    using Android.Views;
    using Android.Widget;
    using UaidReader.Common;
    using UaidReader.Droid.Common;
    using Android.Support.V4.App;
    using Android.Runtime;

    public class AccessTypeFragment:Fragment
    {
        private Button canButton, pin1Button, pin2Button;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.choice_access, null);
            // The current page is marked as Read when the view is built, before any button is
            // pressed.
            AppManager.Instance.CurrentPage = PageType.Read;

            canButton = view.FindViewById<Button>(Resource.Id.canButton);
            pin1Button = view.FindViewById<Button>(Resource.Id.pin1Button);
            pin2Button = view.FindViewById<Button>(Resource.Id.pin2Button);

            // Cast once for all three handlers; if the host is not a MainActivity this is null,
            // and a click would throw a NullReferenceException.
            var activity = this.Activity as MainActivity;

            canButton.Click += delegate
            {
                AppManager.Instance.AccessType = AccessType.PaceCan;
                activity.OnChangeFragment(PageType.InputCan);
            };

            pin1Button.Click += delegate
            {
                AppManager.Instance.AccessType = AccessType.PacePin1;
                activity.OnChangeFragment(PageType.InputPin1);
            };


            pin2Button.Click += delegate
            {
                AppManager.Instance.AccessType = AccessType.PacePin2;
                activity.OnChangeFragment(PageType.InputPin2);
            };

            return view;
        }

        public AccessTypeFragment()
        {

        }
    }
}
