/*
 * Fills the basic passport screen from the passport stored on AppManager: native-script names,
 * birth date, issuing authority, number and MRZ text, plus the holder's photo and signature. The
 * images are decoded from raw byte buffers. Everything is read once in OnCreateView, and with no
 * passport loaded the views stay as inflated.
 */
namespace UaidReader.Droid.Fragments
{
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Views;
    using Android.Widget;
    using Android.Graphics;

    internal class BasePassportInfoFragment : Fragment
    {
        private TextView firstName, lastName, middleName, birth, authority, passportNumber, mrz;
        private ImageView photo, sign;
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.passport_simpleinfo, null);

            firstName = view.FindViewById<TextView>(Resource.Id.FirstNameNative);
            lastName = view.FindViewById<TextView>(Resource.Id.LastNameNative);
            middleName = view.FindViewById<TextView>(Resource.Id.MidleName);
            birth = view.FindViewById<TextView>(Resource.Id.Birth);
            authority = view.FindViewById<TextView>(Resource.Id.Authority);
            passportNumber = view.FindViewById<TextView>(Resource.Id.PassportNumber);
            mrz = view.FindViewById<TextView>(Resource.Id.MRZ);
            photo = view.FindViewById<ImageView>(Resource.Id.photo);
            sign = view.FindViewById<ImageView>(Resource.Id.sign);

            var passport = AppManager.Instance.Passport;
            if (passport != null)
            {
                firstName.Text = passport.FirstNameNative;
                lastName.Text = passport.LastNameNative;
                middleName.Text = passport.MiddleName;
                // Uses the same spaced day, month and year format as the extended screen.
                birth.Text = passport.Birth.ToString("dd MM yyyy");
                authority.Text = passport.Authority;
                passportNumber.Text = passport.Number;
                mrz.Text = passport.Mrz;

                byte[] buffer = passport.SmallPhotoBuffer;
                // DecodeByteArray returns null when the bytes are not a decodable image, which
                // leaves the image view empty; a using block on a null bitmap does not throw. A
                // null buffer, however, throws on Length before any decoding.
                using (Bitmap photoBitmap = BitmapFactory.DecodeByteArray(buffer, 0, buffer.Length))
                {
                    photo.SetImageBitmap(photoBitmap);
                }
                // The same local is reused for the signature bytes, which follow the same decode
                // rules as the photo.
                buffer = passport.SignBuffer;
                using (Bitmap signBitmap = BitmapFactory.DecodeByteArray(buffer, 0, buffer.Length))
                {
                    sign.SetImageBitmap(signBitmap);
                }
            }

            return view;
        }
    }
}
