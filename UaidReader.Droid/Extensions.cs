/*
 * Copies an IPassport into an Android Bundle so passport data can pass between Android components;
 * whoever reads the bundle must use the same string keys.
 */
using System.Reflection.Emit;
using Android.OS;
using UaidReader.Abstraction;

namespace UaidReader.Droid
{
    public static class Extensions
    {
        public static Bundle ToBundle(this IPassport passport)
        {
            Bundle r = new Bundle();

            // Each key equals its property name, PalaceOfBirth included as spelled; renaming a key
            // breaks every reader of the bundle.
            r.PutString("FirstNameNative", passport.FirstNameNative);
            r.PutString("LastNameNative", passport.LastNameNative);
            r.PutString("MiddleName", passport.MiddleName);
            r.PutString("FirstNameEng", passport.FirstNameEng);
            r.PutString("LastNameEng", passport.LastNameEng);
            r.PutString("Government", passport.Government);
            r.PutString("Number", passport.Number);
            r.PutString("RegistryNumber", passport.RegistryNumber);
            r.PutString("PalaceOfBirth", passport.PalaceOfBirth);
            r.PutString("Authority", passport.Authority);
            r.PutString("Nationality", passport.Nationality);
            r.PutString("Mrz", passport.Mrz);
            r.PutByteArray("PhotoBuffer", passport.PhotoBuffer);
            r.PutByteArray("SmallPhotoBuffer", passport.SmallPhotoBuffer);
            r.PutByteArray("SignBuffer", passport.SignBuffer);
            // Dates are stored as text, not as dates: 5 March 1990 becomes "05 03 1990", with day
            // and month zero padded and separated by spaces.
            r.PutString("Birth", passport.Birth.ToString("dd MM yyyy"));
            r.PutString("Issue", passport.Issue.ToString("dd MM yyyy"));
            r.PutString("Expiry", passport.Expiry.ToString("dd MM yyyy"));

            return r;
        }
    }
}
