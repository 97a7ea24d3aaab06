/*
 * Shows a document's native first and last names together with its small photo and signature
 * images. OnCreate marks this page as current in AppManager. OnCreateView inflates the layout,
 * finds the four views and fills them from the passport field.
 */
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using UaidReader.Abstraction;
using UaidReader.Droid.Common;

namespace UaidReader.Droid.Fragments
{
    public class PassportInfoFragment : Android.App.Fragment
    {
        /// <summary>
        /// Must hold a document before OnCreateView runs, because the names and both image buffers
        /// are read from it directly.
        /// </summary>
        private IPassport passport;

        private TextView firstName;
        private TextView lastName;
        private ImageView photo;
        private ImageView sign;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            AppManager.Instance.CurrentPage = PageType.PassportInfo;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.passport_info, null);

            firstName = view.FindViewById<TextView>(Resource.Id.passport_info_first_name);
            lastName = view.FindViewById<TextView>(Resource.Id.passport_info_last_name);
            photo = view.FindViewById<ImageView>(Resource.Id.passport_info_photo);
            sign = view.FindViewById<ImageView>(Resource.Id.passport_info_sign);

            firstName.Text = passport.FirstNameNative;
            lastName.Text = passport.LastNameNative;

            // Each buffer is decoded in full, from offset 0 over its whole length.
            using (Bitmap bitmap = BitmapFactory.DecodeByteArray(passport.SmallPhotoBuffer, 0, passport.SmallPhotoBuffer.Length))
            {
                photo.SetImageBitmap(bitmap);
            }

            using (Bitmap signBitmap = BitmapFactory.DecodeByteArray(passport.SignBuffer, 0, passport.SignBuffer.Length))
            {
                sign.SetImageBitmap(signBitmap);
            }

            return view;
        }
    }
}
