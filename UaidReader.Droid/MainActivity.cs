/*
 * Sets up logging, the message context and the card reader, then wires a side menu, swipe and tap
 * gestures and a pager of pages chosen by PageType. Objects that must outlive the activity
 * (CardReaderManager, Device, AppCore, CurrentPage, AccessType, HasNfcTag) live in the
 * AppManager.Instance singleton, and a recreated activity reuses them. If the reader fails to
 * initialize, an error layout is shown and none of the views or handlers are wired. NFC tags
 * arrive through OnNewIntent and are attached to the device's Connection. The internal methods
 * delegate scanning, access checks and PIN changes to AppCore.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Nfc;
using Android.OS;
using Android.Runtime;
using Android.Support.V4.App;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System;
using System.Linq;
using System.Threading.Tasks;
using UaidReader.Abstraction;
using UaidReader.Common;
using UaidReader.Crypto;
using UaidReader.Desktop.Scard;
using UaidReader.Droid.Common;
using UaidReader.Desktop.FileSystem;
using UaidReader.Droid.Fragments;
using UaidReader.Droid.Listeners;
using UaidReader.Droid.Notifications;
using UaidReader.Droid.SmartCardDroid;
using UaidReader.Implementation;
using UaidReader.Logger;
using Fragment = Android.Support.V4.App.Fragment;

namespace UaidReader.Droid
{
    [Activity(Label = "UAID READER", MainLauncher = true, Icon = "@drawable/icon")]
    public class MainActivity : FragmentActivity
    {
        #region Private Fields

        private FragmentPagerAdapter adapter;
        private NonSwipeableViewPager pager;
        private CardReaderManager cardReaderManager;
        private Connection connection;
        private AppCore appCore;
        private GestureDetector gestureDetector;
        private GestureListener gestureListener;
        /// <summary>
        /// Set when a single tap has just closed the menu; the menu icon's click handler skips
        /// toggling while it is set, so the same touch does not close and reopen the menu.
        /// </summary>
        private bool isSingleTapFired = false;

        private LinearLayout menuLayout;
        private ImageView menuIconImageView;
        private Button readButton;
        private Button changePin1Button;
        private Button changePin2Button;
        private Button resetPin1Button;
        private Button resetPin2Button;
        private Button aboutProgramButton;

        private RelativeLayout loadingLayout;
        private ImageView loadingIconImageView;
        /// <summary>
        /// Width of the side menu in pixels: the screen width minus a third of it, set in
        /// Initialize.
        /// </summary>
        private int intDisplayWidth;

        public IPassport Passport { get; set; }
        #endregion
        /// <summary>
        /// Android does not await an async void OnCreate, so OnCreate returns at the first pending
        /// await. OnResume, touch dispatch and Back can therefore run before Initialize, which is
        /// why they check for null.
        /// </summary>
        protected async override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            Window.RequestFeature(WindowFeatures.NoTitle);

            ///Setting Main Content
            SetContentView(Resource.Layout.Main);

            ///Initializing Logger
            if (LogHelper.Logger == null)
                LogHelper.Logger = new DroidLogger();

            ///Initializing Message Contex
            if (AppManager.Instance.MessageContext == null)
                AppManager.Instance.MessageContext = new MessageContext(this);

            cardReaderManager = new CardReaderManager(this);

            // On failure the Error layout replaces Main and the method returns before Initialize,
            // leaving pager, menu and loading views null.
            var result = await cardReaderManager.InitializeAsync();

            if (!result)
            {
                SetContentView(Resource.Layout.Error);
                return;
            }

            AppManager.Instance.CardReaderManager = cardReaderManager;

            // Only the first reader device is used. With no device, AppManager.Instance.Device is
            // left unchanged and connection stays null.
            var device = cardReaderManager.Devices.FirstOrDefault();

            if (device != null)
            {
                AppManager.Instance.Device = device as CardReaderDevice;
                connection = AppManager.Instance.Device.Connection as Connection;
            }

            // AppCore is built once and shared. If its InitializeAsync returns false, this
            // activity still uses the local instance, but it is not stored, so the next OnCreate
            // builds a new one.
            if (AppManager.Instance.AppCore == null)
            {
                // This AppCore gets its own CardReaderManager instance, not the cardReaderManager set up
                // above.
                appCore = new AppCore(new CardReaderManager(this),
                new CryptoProvider(),
                new FileSystemProvider(),
                new DataGroupContext(new Asn1.Asn1Reader()),
                AppManager.Instance.MessageContext,
                new VerificationContext());

                if (await appCore.InitializeAsync())
                {
                    AppManager.Instance.AppCore = appCore;
                }

            }
            else
            {
                appCore = AppManager.Instance.AppCore;
            }

            // Runs only after both awaits, once the Main layout is in place, because it looks its
            // views up by id.
            Initialize();


        }

        #region internal Methods

        internal Task<IPassport> ScanDocumentAsync()
        {
            return appCore.ScanAsync();
        }


        /// <summary>
        /// HasNfcTag is cleared before the check; OnNewIntent sets it again when a new tag is
        /// connected.
        /// </summary>
        internal Task<bool> GetDocumentAccessAsync(AccessType accessType, string accessString)
        {
            AppManager.Instance.HasNfcTag = false;
            return appCore.CheckCardAsync(connection, accessString, accessType);
        }

        internal Task<bool> ChangePinPukAsync(string pin, string puk, AccessType accessType)
        {
            return appCore.ChangePinPuk(pin, puk, accessType);
        }
        #endregion

        #region Loading Handlers
        /// <summary>
        /// The animation repeats forever (Animation.Infinite) until the layout is hidden. While it is
        /// visible, ToggleMenu and OnBackPressed do nothing.
        /// </summary>
        internal void ShowLoading()
        {
            loadingLayout.Visibility = ViewStates.Visible;

            // Rotates from 180 to 360 degrees around the view's centre (0.5 of its own width and
            // height). Each 1500 ms half-turn restarts from 180.
            var rotate = new RotateAnimation(180, 360,
                Dimension.RelativeToSelf, 0.5f,
                Dimension.RelativeToSelf, 0.5f);

            rotate.Duration = 1500;
            rotate.RepeatCount = Animation.Infinite;
            rotate.RepeatMode = RepeatMode.Restart;

            loadingIconImageView.StartAnimation(rotate);

            menuLayout.Enabled = false;
        }

        /// <summary>
        /// Only hides the layout and re-enables the menu; once it is Gone, ToggleMenu and
        /// OnBackPressed respond again.
        /// </summary>
        internal void HideLoading()
        {
            loadingLayout.Visibility = ViewStates.Gone;
            menuLayout.Enabled = true;
        }



        #endregion
        #region Overrides
        public override void OnBackPressed()
        {
            // Until Initialize has set up the pages, Back just leaves, as it does with no reader.
            if (AppManager.Instance.Device == null || loadingLayout == null)
            {
                Finish();
                return;
            }

            // Back is ignored while an operation is in progress.
            if (loadingLayout.Visibility == ViewStates.Visible)
                return;


            // Back on Welcome closes an open menu or else exits. The five pages reached from the
            // menu return to Welcome. Every other page, such as the input pages or ChangePinPuk,
            // returns to Read.
            if (pager.CurrentItem == (int)PageType.Welcome)
            {
                if (menuLayout.IsShown)
                {
                    ToggleMenu();

                }
                else
                {
                    Finish();
                }
            }
            else if (pager.CurrentItem == (int)PageType.Read ||
                pager.CurrentItem == (int)PageType.ChangePin1 ||
                pager.CurrentItem == (int)PageType.ChangePin2 ||
                pager.CurrentItem == (int)PageType.ResetPin1 ||
                pager.CurrentItem == (int)PageType.ResetPin2)
            {

                OnChangeFragment(PageType.Welcome);
            }
            else
            {

                OnChangeFragment(PageType.Read);
            }

        }
        #endregion



        #region Private Methods

        private void Initialize()
        {
            gestureListener = new GestureListener();
            gestureListener.LeftEvent += GestureLeft;
            gestureListener.RightEvent += GestureRight;
            gestureListener.SingleTapEvent += SingleTap;

            // The detector is fed every touch from DispatchTouchEvent and raises the listener's
            // Left, Right and SingleTap events.
            gestureDetector = new GestureDetector(this, gestureListener);


            menuLayout = FindViewById<LinearLayout>(Resource.Id.menuLayout);
            menuIconImageView = FindViewById<ImageView>(Resource.Id.menuIconImageView);

            loadingLayout = FindViewById<RelativeLayout>(Resource.Id.loadingLayout);
            loadingIconImageView = FindViewById<ImageView>(Resource.Id.loadingLocon);

            adapter = new PassportAdapter(SupportFragmentManager);

            pager = FindViewById<NonSwipeableViewPager>(Resource.Id.viewPager);
            pager.Adapter = adapter;

            Display display = WindowManager.DefaultDisplay;
            Point size = new Point();
            display.GetSize(size);
            intDisplayWidth = size.X;
            // Integer arithmetic, e.g. 1080 px wide: 1080 - 1080/3 = 1080 - 360 = 720 px for the
            // menu.
            intDisplayWidth = intDisplayWidth - (intDisplayWidth / 3);

            using (var lay = (RelativeLayout.LayoutParams)menuLayout.LayoutParameters)
            {
                // Height is forced to fill the parent whatever the layout file says; the params
                // object is assigned back so the change takes effect.
                lay.Width = intDisplayWidth;
                lay.Height = ViewGroup.LayoutParams.MatchParent;
                menuLayout.LayoutParameters = lay;
            }

            menuIconImageView.Click += (object sender, EventArgs args) =>
            {
                if (!isSingleTapFired)
                {
                    ToggleMenu();
                    isSingleTapFired = false;
                }
            };

            readButton = FindViewById<Button>(Resource.Id.readButton);
            changePin1Button = FindViewById<Button>(Resource.Id.changePin1Button);
            changePin2Button = FindViewById<Button>(Resource.Id.changePin2Button);
            resetPin1Button = FindViewById<Button>(Resource.Id.resetPin1Button);
            resetPin2Button = FindViewById<Button>(Resource.Id.resetPin2Button);
            aboutProgramButton = FindViewById<Button>(Resource.Id.aboutProgramButton);



            readButton.Click += (object sender, EventArgs args) =>
            {
                // Reading needs NFC; the device reports not ready when NFC is off, and there is none without a reader.
                if (AppManager.Instance.Device?.IsReady != true)
                {
                    AppManager.Instance.MessageContext.ShowMessage("NFC", "NFC вимкнено.");
                    return;
                }
                OnChangeFragment(PageType.Read);
            };
            // Each PIN button records the operation in the shared AppManager before switching
            // pages, so the operation is already set when the page shows.
            changePin1Button.Click += (object sender, EventArgs args) =>
            {
                AppManager.Instance.AccessType = AccessType.ChangePin1;
                OnChangeFragment(PageType.ChangePin1);
            };

            changePin2Button.Click += (object sender, EventArgs args) =>
            {
                AppManager.Instance.AccessType = AccessType.ChangePin2;
                OnChangeFragment(PageType.ChangePin2);
            };

            resetPin1Button.Click += (object sender, EventArgs args) =>
            {
                AppManager.Instance.AccessType = AccessType.ResetPin1;
                OnChangeFragment(PageType.ResetPin1);
            };

            resetPin2Button.Click += (object sender, EventArgs args) =>
            {
                AppManager.Instance.AccessType = AccessType.ResetPin2;
                OnChangeFragment(PageType.ResetPin2);
            };
            aboutProgramButton.Click += (object sender, EventArgs args) =>
            {
                try
                {
                    // The version shown is the executing assembly's version; any exception is
                    // caught and its message shown in an Error dialog instead.
                    var version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

                    new AlertDialog.Builder(this).SetPositiveButton("Ok", (sender, args) =>
                    {
                       
                    }).SetMessage(string.Format("Версія: {0}",version)).SetTitle("Про програму").Show();
                }
                catch (Exception e)
                {
                    new AlertDialog.Builder(this).SetPositiveButton("Ok", (sender, args) =>
                    {

                    }).SetMessage(string.Format("Error: {0}", e.Message)).SetTitle("Error").Show();
                }

            };

            // Opens whatever page is recorded in AppManager.Instance.CurrentPage, so a recreated
            // activity can return to the same page.
            OnLoadFragment();
        }


        internal void OnLoadFragment()
        {
            OnChangeFragment(AppManager.Instance.CurrentPage);
        }

        #region Overrides
        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Jumps without a scroll animation. The page index is the numeric PageType value, matching
        /// the cast in PassportAdapter.GetItem.
        /// </summary>
        internal void OnChangeFragment(PageType pageType)
        {
            pager.SetCurrentItem((int)pageType, false);
        }
        #endregion
        /// <summary>
        /// A left gesture only opens the menu and a right gesture only closes it; both clear the
        /// tap flag so a later icon click toggles normally.
        /// </summary>
        private void GestureLeft()
        {
            if (!menuLayout.IsShown)
            {
                ToggleMenu();
            }

            isSingleTapFired = false;

        }

        private void GestureRight()
        {
            if (menuLayout.IsShown)
            {
                ToggleMenu();
            }
            isSingleTapFired = false;

        }

        /// <summary>
        /// A tap closes an open menu and marks the tap as used; a tap with the menu hidden does
        /// nothing except clear the flag.
        /// </summary>
        private void SingleTap()
        {
            if (menuLayout.IsShown)
            {
                ToggleMenu();
                isSingleTapFired = true;
                return;
            }

            isSingleTapFired = false;

        }


        /// <summary>
        /// Visibility changes at once and a 300 ms slide of one measured menu width is attached:
        /// out to the left when hiding, in from the left when showing. The menu is made visible
        /// before RequestFocus, since a Gone view cannot take focus.
        /// </summary>
        private void ToggleMenu()
        {
            if (loadingLayout.Visibility == ViewStates.Visible)
                return;

            if (menuLayout.IsShown)
            {
                menuLayout.Animation = new TranslateAnimation(
                    0, -menuLayout.MeasuredWidth, 0, 0);
                menuLayout.Animation.Duration = 300;
                menuLayout.Visibility = ViewStates.Gone;
            }
            else
            {
                menuLayout.Visibility = ViewStates.Visible;
                menuLayout.RequestFocus();
                menuLayout.Animation = new TranslateAnimation(
                    -menuLayout.MeasuredWidth, 0, 0, 0);
                menuLayout.Animation.Duration = 300;
            }
        }
        #endregion

        #region Override Lifecycles
        protected override void OnResume()
        {
            base.OnResume();
            // The reader runs only while the activity is in the foreground; Device is null when no
            // reader was found or OnCreate has not reached that point.
            AppManager.Instance.Device?.Start();
            LogHelper.Log("[MainActivity][OnResume]Device.Start()");
        }

        protected override void OnPause()
        {
            base.OnPause();
            AppManager.Instance.Device?.Stop();
            LogHelper.Log("[MainActivity][OnPause]Device.Stop()");
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            // PassportInfoActivity finishes with Result.Ok on Back, so if it was started with
            // request code 0, returning from it shows the Welcome page.
            if (requestCode == 0 &&
                resultCode == Result.Ok)
            {
                OnChangeFragment(PageType.Welcome);
            }

            base.OnActivityResult(requestCode, resultCode, data);
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);

            Tag tag = (Tag)intent.GetParcelableExtra(NfcAdapter.ExtraTag);

            LogHelper.Log("[MainActivity][OnNewIntent]Supported techlist...");
            Console.WriteLine("Supported techlist:");

            foreach (var tech in tag.GetTechList())
            {
                Console.WriteLine("\t" + tech);
            }

            // Any earlier tag is disconnected before the new one is connected.
            connection.Disconnect();
            connection.Connect(tag);
            AppManager.Instance.HasNfcTag = true;
        }

        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // gestureDetector is null until Initialize runs. The base result is returned, so child
            // views still receive the touch after the detector has seen it.
            gestureDetector?.OnTouchEvent(ev);
            return base.DispatchTouchEvent(ev);
        }
        #endregion

        /// <summary>
        /// Supplies 12 pages indexed by PageType value. Any position with no matching case gets a
        /// WelcomeFragment.
        /// </summary>
        private class PassportAdapter : FragmentPagerAdapter
        {
            public PassportAdapter(FragmentManager fm) : base(fm)
            {
            }

            public override int Count => 12;

            public override Fragment GetItem(int position)
            {
                var pageType = (PageType)position;

                switch (pageType)
                {
                    case PageType.Welcome:
                        return new WelcomeFragment();
                    case PageType.Read:
                        return new AccessTypeFragment();
                    case PageType.InputCan:
                        // The three input pages share one fragment type, and the four change and
                        // reset pages share another; the PageType passed to NewInstance tells them
                        // apart.
                        return PasswordInputFragment.NewInstance(pageType);
                    case PageType.InputPin1:
                        return PasswordInputFragment.NewInstance(pageType);
                    case PageType.InputPin2:
                        return PasswordInputFragment.NewInstance(pageType);
                    case PageType.ChangePin1:
                        return ChangePinFragment.NewInstance(pageType);
                    case PageType.ChangePin2:
                        return ChangePinFragment.NewInstance(pageType);
                    case PageType.ResetPin1:
                        return ChangePinFragment.NewInstance(pageType);
                    case PageType.ResetPin2:
                        return ChangePinFragment.NewInstance(pageType);
                    case PageType.ChangePinPuk:
                        return new ChangePinPukFragment();

                    default:
                        return new WelcomeFragment();
                }
            }
        }
    }
}
