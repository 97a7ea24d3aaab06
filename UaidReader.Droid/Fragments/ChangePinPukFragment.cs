/*
 * Lets the user set a new PIN and PUK on the card, with a confirmation entry for each.
 * OnCreateView reads the access type from AppManager, picks one of two layouts from it, records
 * this screen as the current page and wires the button. On click, OnPinPukChange runs a fixed
 * chain of checks; any failure shows a message and clears all four fields. When every check
 * passes, it asks the hosting MainActivity to change the codes, reports the outcome, clears the
 * fields and returns to the welcome page.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using System;
using System.Linq;
using UaidReader.Abstraction;
using UaidReader.Common;
using UaidReader.Exceptions;
using UaidReader.Droid.Common;

namespace UaidReader.Droid.Fragments
{
    public class ChangePinPukFragment : Android.Support.V4.App.Fragment
    {
        /// <summary>
        /// Taken from AppManager once, when the view is created. Both the layout choice and the
        /// later ChangePinPukAsync call use this copy, so later changes in the manager do not reach
        /// this screen.
        /// </summary>
        AccessType accessType;

        /// <summary>
        /// Both layouts are searched with the same four ids. Each layout must therefore contain all
        /// of them for these fields to be filled.
        /// </summary>
        EditText pinText;
        EditText confirmPinText;
        EditText pukText;
        EditText confirmPukText;

        Button changePinPukButton;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = null;
            accessType = AppManager.Instance.AccessType;
            // Marks this screen as active in the shared manager as soon as its view is built,
            // before any input.
            AppManager.Instance.CurrentPage = PageType.ChangePinPuk;

            // PacePin1 and InitializationPin1 share one layout, PacePin2 and InitializationPin2 another;
            // any other access type falls back to the PIN1 layout.
            if(accessType == AccessType.InitializationPin1 || accessType == AccessType.PacePin1)
            {
                view = inflater.Inflate(Resource.Layout.change_pin_puk_pin1, null);
            }
            else if(accessType == AccessType.InitializationPin2 || accessType == AccessType.PacePin2)
            {
                view = inflater.Inflate(Resource.Layout.change_pin_puk_pin2, null);
            }
            else
            {
                view = inflater.Inflate(Resource.Layout.change_pin_puk_pin1, null);
            }

            changePinPukButton = view.FindViewById<Button>(Resource.Id.change_pin_puk_button);
            pinText = view.FindViewById<EditText>(Resource.Id.pin_text);
            confirmPinText = view.FindViewById<EditText>(Resource.Id.confirm_pin_text);
            pukText = view.FindViewById<EditText>(Resource.Id.puk_text);
            confirmPukText = view.FindViewById<EditText>(Resource.Id.confirm_puk_text);

            changePinPukButton.Click += OnPinPukChange;

            return view;
        }

        /// <summary>
        /// Checks run in this order: empty, reserved all-zero value, length, confirmation match,
        /// digits only. For example, PIN "12a4" with a matching confirmation passes the first three
        /// and fails only at the digit check. Every failure clears all four fields, so the user
        /// re-enters everything.
        /// </summary>
        async void OnPinPukChange(object sender, EventArgs e)
        {
            if(string.IsNullOrWhiteSpace(pinText.Text))
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "PIN не може бути нульовий");
                ClearFields();
                return;
            }

            if (string.IsNullOrWhiteSpace(pukText.Text))
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "PUK не може бути нульовий");
                ClearFields();
                return;
            }

            // This is an exact string comparison, and it runs before the length check. "000" is
            // not caught here and fails on length instead.
            if(pinText.Text == "0000")
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Неприпустиме значення для PIN");
                ClearFields();
                return;
            }

            if(pukText.Text == "00000000")
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Неприпустиме значення для PUK");
                ClearFields();
                return;
            }

            // The PIN must be exactly 4 characters and the PUK exactly 8. A value like " 123" has
            // length 4, passes here, and is rejected later by the digit check.
            if(pinText.Text.Length != 4)
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Невірна кількість символів в PIN");
                ClearFields();
                return;
            }

            if (pukText.Text.Length != 8)
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Невірна кількість символів в PUK");
                ClearFields();
                return;
            }

            // Confirmations are only compared for equality with the main entries. Once the main
            // entry is validated, a matching confirmation is valid too.
            if(pinText.Text != confirmPinText.Text)
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Неспівпадіння PIN");
                ClearFields();
                return;
            }

            if (pukText.Text != confirmPukText.Text)
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "Неспівпадіння PUK");
                ClearFields();
                return;
            }

            // Char.IsDigit accepts any Unicode decimal digit, not only ASCII 0–9.
            if((pinText.Text.Count(p => !Char.IsDigit(p))) != 0)
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "В PIN повинні бути тільки цифри!");
                ClearFields();
                return;
            }

            if ((pukText.Text.Count(p => !Char.IsDigit(p))) != 0)
            {
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка вводу", "В PUK повинні бути тільки цифри!");
                ClearFields();
                return;
            }

            var mainActivity = Activity as MainActivity;

            try
            {
                // Execution returns to the UI loop at this await. The fields keep their text until
                // the result arrives.
                var result = await mainActivity.ChangePinPukAsync(pinText.Text, pukText.Text, accessType);

                if (result)
                    AppManager.Instance.MessageContext.ShowErrorMessage("Повідомлення", "PIN/PUK змінено");
                else
                    AppManager.Instance.MessageContext.ShowErrorMessage("Повідомлення", "PIN/PUK не змінено");
                // The fields are cleared and the welcome page is shown whether the change
                // succeeded or not.
                ClearFields();

                mainActivity.OnChangeFragment(PageType.Welcome);
            }
            catch (ConnectionTransmitException)
            {
                // On this exception the fields are not cleared and no navigation happens, so the
                // same entries can be retried. Other exception types are not caught here and leave
                // the async void handler.
                AppManager.Instance.MessageContext.ShowErrorMessage("Помилка", "Помилка! Відсутня NFC мітка. Прикладіть ID-картку до NFC модуля телефона");
            }
        }
        
        /// <summary>
        /// The base call lets Android put back saved EditText contents. Clearing after it wipes any
        /// restored PIN or PUK text; clearing before it would be overwritten.
        /// </summary>
        public override void OnViewStateRestored(Bundle savedInstanceState)
        {
            base.OnViewStateRestored(savedInstanceState);
            ClearFields();
        }

        private void ClearFields()
        {
            pinText.Text = "";
            confirmPinText.Text = "";
            pukText.Text = "";
            confirmPukText.Text = "";
        }
    }
}
