/*
 * One fragment serves several PIN screens: the page type passed to NewInstance picks both the
 * layout and the credential to type (PIN1, PIN2, PUK1 or PUK2). On button press the entry must be
 * non-empty, of exact length and all digits. It is then sent to
 * MainActivity.GetDocumentAccessAsync while a loading indicator shows, but only if an NFC tag is
 * present. On success the access type goes to AppManager and the activity moves to the
 * ChangePinPuk page. The entry is cleared after every attempt and whenever view state is restored.
 */
namespace UaidReader.Droid.Fragments
{
    using Android.OS;
    using Android.Support.V4.App;
    using Android.Views;
    using Android.Views.InputMethods;
    using Android.Widget;
    using System;
    using System.Linq;
    using UaidReader.Common;
    using UaidReader.Droid.Common;
    using UaidReader.Droid.Notifications;
    using UaidReader.Exceptions;

    public class ChangePinFragment : Fragment
    {
        private PageType currentPage;
        private AccessType accessType;
        private EditText passwordEditText;
        private bool isScan;
        private Button changeButton;

        /// <summary>
        /// Stores the page type as an int in the argument bundle so Android can recreate the
        /// fragment with it. Instances should come from here, because with the plain constructor
        /// Arguments is null and OnCreateView would throw.
        /// </summary>
        internal static ChangePinFragment NewInstance(PageType currentPage)
        {
            var fragment = new ChangePinFragment();
            Bundle args = new Bundle();
            args.PutInt("currentPage", (int)currentPage);
            fragment.Arguments = args;
            return fragment;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = null;
            currentPage = (PageType)Arguments.GetInt("currentPage");
            if (currentPage == PageType.ChangePin1)
            {
                accessType = AccessType.PacePin1;
                view = inflater.Inflate(Resource.Layout.change_pin, null);
            }
            else if (currentPage == PageType.ChangePin2)
            {
                accessType = AccessType.PacePin2;
                view = inflater.Inflate(Resource.Layout.change_pin2, null);
            }
            else if (currentPage == PageType.ResetPin1)
            {
                accessType = AccessType.PacePuk1;
                view = inflater.Inflate(Resource.Layout.reset_pin1, null);
            }
            else if (currentPage == PageType.ResetPin2)
            {
                accessType = AccessType.PacePuk2;
                view = inflater.Inflate(Resource.Layout.reset_pin2, null);
            }
            else
            {
                // Any other page type shows the PUK input layout but still checks the entry as
                // PIN1.
                accessType = AccessType.PacePin1;
                view = inflater.Inflate(Resource.Layout.input_puk, null);
            }

            // The same button id and entry field id are looked up in whichever layout was
            // inflated, so every one of those layouts must contain both.
            changeButton = view.FindViewById<Button>(Resource.Id.ChangeButton);
            passwordEditText = view.FindViewById<EditText>(Resource.Id.EditCanCode);
            changeButton.Click += OnChange;
            return view;
        }

        private async void OnChange(object sender, EventArgs e)
        {
            string accessTypeString = string.Empty;
            // Required length: 8 digits for PUK1 and PUK2, 4 for PIN1 and PIN2, and 6 for any
            // other access type.
            int requireLength = 8;
            if (accessType == AccessType.PacePuk1 || accessType == AccessType.PacePuk2)
            {
                requireLength = 8;
            }
            else if (accessType == AccessType.PacePin1 || accessType == AccessType.PacePin2)
            {
                requireLength = 4;
            }
            else
            {
                requireLength = 6;
            }

            // This name is used in the error messages; it stays empty for any other access type.
            if (accessType == AccessType.PacePuk1)
            {
                accessTypeString = "PUK1";
            }
            else if (accessType == AccessType.PacePuk2)
            {
                accessTypeString = "PUK2";
            }
            else if (accessType == AccessType.PacePin1)
            {
                accessTypeString = "PIN1";
            }
            else if (accessType == AccessType.PacePin2)
            {
                accessTypeString = "PIN2";
            }

            // The checks run in order and stop at the first failure, each one showing an error and
            // clearing the field. For example, "12a4" as PIN1 passes the length check of 4 and
            // then fails the digit check.
            if (string.IsNullOrWhiteSpace(passwordEditText.Text))
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", string.Format("{0} не можу бути нульовий", accessTypeString));
                ClearFields();
                return;
            }

            if (passwordEditText.Text.Length != requireLength)
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", string.Format("Невірна кількість символів в {0}", accessTypeString));
                ClearFields();
                return;
            }

            if (passwordEditText.Text.Where(p => !Char.IsDigit(p)).Count() != 0)
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", string.Format("В {0} повинні бути тільки цифри!", accessTypeString));
                ClearFields();
                return;
            }
            var currentActivity = this.Activity as MainActivity;
            try
            {
                // Without a tag, the exception goes straight to the catch, so the user sees the
                // message about placing the card. The finally still calls HideLoading even though
                // ShowLoading was never reached.
                if (!AppManager.Instance.HasNfcTag)
                {
                    throw new ConnectionTransmitException();
                }

                isScan = true;
                currentActivity.ShowLoading();

                InputMethodManager imm = (InputMethodManager)this.Activity.ApplicationContext.GetSystemService(Android.Content.Context.InputMethodService);
                // Hides the soft keyboard attached to the entry field's window before the card
                // exchange starts.
                imm.HideSoftInputFromWindow(passwordEditText.WindowToken, HideSoftInputFlags.NotAlways);

                // A false result leaves the page unchanged and only clears the field. Exceptions
                // other than ConnectionTransmitException pass the catch; the finally still hides
                // the loading indicator, and because the method is async void the exception is
                // rethrown on the UI context.
                var result = await currentActivity.GetDocumentAccessAsync(accessType, passwordEditText.Text);
                if (result)
                {
                    // The access type is recorded only after the card has accepted the entry.
                    AppManager.Instance.AccessType = accessType;
                    currentActivity.OnChangeFragment(PageType.ChangePinPuk);
                }
                ClearFields();
            }
            catch (ConnectionTransmitException)
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка", "Помилка! Відсутня NFC мітка. Прикладіть ID-картку до NFC модуля телефона");
            }
            finally
            {
                isScan = false;
                currentActivity.HideLoading();
            }
            }

        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);
            // Android restores the EditText's saved text in the base call, so the field is cleared
            // afterwards and earlier input does not reappear.
            ClearFields();
        }

        private void ClearFields()
        {
            passwordEditText.Text = "";
        }
    }
}
