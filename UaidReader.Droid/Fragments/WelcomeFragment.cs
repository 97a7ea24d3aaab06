namespace UaidReader.Droid.Fragments
{
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Views;
    using UaidReader.Droid.Common;

    /// <summary>
    /// The welcome page, shown at the start and after each finished operation.
    /// </summary>
    public class WelcomeFragment : Fragment
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            AppManager.Instance.CurrentPage = PageType.Welcome;
            return inflater.Inflate(Resource.Layout.WelcomeFragment, null);
        }
    }
}
