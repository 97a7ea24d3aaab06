/*
 * Collects a CAN or PIN and uses it to open and read the card. NewInstance stores a page value in
 * the fragment arguments. OnCreateView maps it to a layout and access type: InputCan gives
 * PaceCan, InputPin1 gives PacePin1, InputPin2 gives PacePin2, and anything else gives PaceCan.
 * OnScan validates the entry for that access type, then shows loading and hides the keyboard. It
 * checks for an NFC tag, requests access through MainActivity, and on success scans the document
 * and opens PassportInfoActivity. Errors become messages, and a finally block restores the idle
 * state.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using UaidReader.Droid.Common;
using UaidReader.Abstraction;
using UaidReader.Common;
using UaidReader.Exceptions;
using Android.Content;
using Android.Views.InputMethods;

namespace UaidReader.Droid.Fragments
{
    public class PasswordInputFragment : Android.Support.V4.App.Fragment
    {
        private PageType currentPage;
        /// <summary>
        /// Set to true just before card work starts and reset in finally; while true, OnScan
        /// ignores presses. Validation failures return before it is set, so they leave it false.
        /// </summary>
        private bool isScan = false;

        private Button scanButton;
        private EditText passwordEditText;
        private AccessType accessType;

        /// <summary>
        /// Stores the page as an int in the Arguments bundle, which the framework keeps when it
        /// recreates the fragment.
        /// </summary>
        internal static PasswordInputFragment NewInstance (PageType currentPage)
        {
            var fragment = new PasswordInputFragment();

            var arguments = new Bundle();
            arguments.PutInt("currentPage", (int)currentPage);
            fragment.Arguments = arguments;

            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = null;
            // Casts back the int written by NewInstance.
            currentPage = (PageType)Arguments.GetInt("currentPage");

            if (currentPage == PageType.InputCan)
            {
                accessType = AccessType.PaceCan;
                view = inflater.Inflate(Resource.Layout.input_can, null);
            }
            else if(currentPage == PageType.InputPin1)
            {
                accessType = AccessType.PacePin1;
                view = inflater.Inflate(Resource.Layout.input_pin_1, null);
            }
            else if (currentPage == PageType.InputPin2)
            {
                accessType = AccessType.PacePin2;
                view = inflater.Inflate(Resource.Layout.input_pin_2, null);
            }
            else
            {
                // An unrecognised page falls back to CAN entry.
                accessType = AccessType.PaceCan;
                view = inflater.Inflate(Resource.Layout.input_can, null);
            }

            scanButton = view.FindViewById<Button>(Resource.Id.start_scan_button);
            passwordEditText = view.FindViewById<EditText>(Resource.Id.password_text_edit);

            scanButton.Click += OnScan;

            return view;
        }
        
        /// <summary>
        /// Checks are grouped by kind (empty, digits, length, then the all-zero value), and each
        /// applies only to the matching access type. CAN "12345" fails the length check, which
        /// needs 6. PIN1 "12ab" reports the digit error before any length error. CAN has no
        /// all-zero check. Failures leave the entered text in place.
        /// </summary>
        async void OnScan(object sender, EventArgs e)
        {
            if(!isScan)
            {

                    if (accessType == AccessType.PaceCan && string.IsNullOrWhiteSpace(passwordEditText.Text))
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "CAN не може бути нульовий");
                        return;
                    }

                    if (accessType == AccessType.PacePin1 && string.IsNullOrWhiteSpace(passwordEditText.Text))
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "PIN1 не може бути нульовий");
                        return;
                    }

                    if (accessType == AccessType.PacePin2 && string.IsNullOrWhiteSpace(passwordEditText.Text))
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "PIN2 не може бути нульовий");
                        return;
                    }

                    if (accessType == AccessType.PaceCan && (passwordEditText.Text.Count(p => !Char.IsDigit(p))) != 0)
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "В CAN повинні бути тільки цифри!");
                        return;
                    }

                    if (accessType == AccessType.PacePin1 && (passwordEditText.Text.Count(p => !Char.IsDigit(p))) != 0)
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "В PIN1 повинні бути тільки цифри!");
                        return;
                    }

                    if (accessType == AccessType.PacePin2 && (passwordEditText.Text.Count(p => !Char.IsDigit(p))) != 0)
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "В PIN2 повинні бути тільки цифри!");
                        return;
                    }

                    // CAN needs 6 digits; PIN1 and PIN2 need 4.
                    if (accessType == AccessType.PaceCan && passwordEditText.Text.Length != 6)
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Невірна кількість символів в CAN");
                        return;
                    }

                    if (accessType == AccessType.PacePin1 && passwordEditText.Text.Length != 4)
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Невірна кількість символів в PIN1");
                        return;
                    }

                    if (accessType == AccessType.PacePin2 && passwordEditText.Text.Length != 4)
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Невірна кількість символів в PIN2");
                        return;
                    }

                    if (accessType == AccessType.PacePin1 && passwordEditText.Text == "0000")
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Неприпустиме значення для PIN1");
                        return;
                    }

                    if (accessType == AccessType.PacePin2 && passwordEditText.Text == "0000")
                    {
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Неприпустиме значення для PIN2");
                        return;
                    }
                    
                    var mainActivity = Activity as MainActivity;
                    try
                    {
                        // Both this flag and the loading indicator are set inside try, so the
                        // finally block undoes them on every path, including exceptions.
                        isScan = true;
                        mainActivity.ShowLoading();
                        (Activity.ApplicationContext.GetSystemService(Context.InputMethodService) as InputMethodManager).HideSoftInputFromWindow(passwordEditText.WindowToken, HideSoftInputFlags.NotAlways);

                        // With no tag present, control jumps straight to the NFC catch and skips
                        // the access attempt.
                        if (!AppManager.Instance.HasNfcTag)
                        {
                            throw new ConnectionTransmitException();
                        }
                       
                        // If access returns false, nothing is shown; only the finally cleanup
                        // runs.
                        var result = await mainActivity.GetDocumentAccessAsync(accessType, passwordEditText.Text);

                    if (result)
                        {
                            // A scan happens only after access succeeds. A null document produces
                            // neither navigation nor a message.
                            var passport = await mainActivity.ScanDocumentAsync();
                            if (passport != null)
                            {
                                Intent intent = new Intent(Activity, typeof(PassportInfoActivity));
                                // Request code 0. Any result is delivered to the activity, not to
                                // this fragment.
                                Activity.StartActivityForResult(intent, 0);
                            }
                        }
                    }
                    catch (ConnectionTransmitException)
                    {
                        // The NFC-specific catch comes first, so ConnectionTransmitException gets
                        // its own message instead of the general read error.
                        AppManager.Instance.MessageContext.ShowErrorMessage("Помилка", "Помилка! Відсутня NFC мітка. Прикладіть ID-картку до NFC модуля телефона");
                    }
                catch (System.Exception)
                {
                    // Any other failure during access or scanning shows a generic card-read error.
                    AppManager.Instance.MessageContext.ShowErrorMessage("Помилка", "Помилка зчитування ID-картки");
                }
                finally
                {
                    // Always runs, so the button accepts presses again and the loading indicator
                    // is hidden.
                    isScan = false;
                    mainActivity.HideLoading();
                }
            }
        }
    }
}
