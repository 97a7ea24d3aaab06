using Android.OS;
using Android.Views;
using Android.Widget;
using UaidReader.Common;

namespace UaidReader.Droid.Fragments
{
    /// <summary>
    /// Hosts the main layout; it is a framework fragment, not a Support Library one.
    /// </summary>
    public class MainFragment : Android.App.Fragment
    {
        public override void OnActivityCreated(Bundle savedInstanceState)
        {
            base.OnActivityCreated(savedInstanceState);
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is inflated without a root; the fragment manager attaches it to the container.
            var view = inflater.Inflate(Resource.Layout.Main, null);
            return view;
        }
    }
}
