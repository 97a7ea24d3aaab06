/*
 * Drives the passport screen after login. Passport and AccessType are not stored here but read
 * from IAppCore on every get, so views see the value appCore holds. InitializeAsync runs the card
 * scan, shows IsLoading for its duration and announces Passport once a passport comes back. The
 * three commands only raise events (Back, ChangePin, Exit) and leave navigation to whoever
 * subscribes.
 */
using UaidReader.Abstraction;
using UaidReader.Common;
using UaidReader.Desktop.Messaging;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace UaidReader.Desktop.ViewModels
{
    public class PassportViewModel : BindableBase
    {
        IAppCore appCore;

        /// <summary>
        /// No change notification comes from appCore; InitializeAsync raises it after a successful
        /// scan.
        /// </summary>
        public IPassport Passport
        {
            get
            {
                return appCore.Passport;
            }
        }

        bool isLoading;
        public bool IsLoading
        {
            get
            {
                return isLoading;
            }
            set
            {
                SetProperty(ref isLoading, value);
            }
        }

        /// <summary>
        /// The access type is fixed by the login that preceded this screen, and no change
        /// notification is raised for it here.
        /// </summary>
        public AccessType AccessType
        {
            get
            {
                return this.appCore.AccessType;
            }
        }

        ICommand backCommand;
        public ICommand BackCommand
        {
            get
            {
                return backCommand;
            }
            set
            {
                SetProperty(ref backCommand, value);
            }
        }
        public event EventHandler<EventArgs> Back;
        
        ICommand changePinCommand;
        public ICommand ChangePinCommand
        {
            get
            {
                return changePinCommand;
            }
            set
            {
                SetProperty(ref changePinCommand, value);
            }
        }
        public event EventHandler<AccessType> ChangePin;

        ICommand exitCommand;
        public ICommand ExitCommand
        {
            get
            {
                return exitCommand;
            }
            set
            {
                SetProperty(ref exitCommand, value);
            }
        }
        public event EventHandler<EventArgs> Exit;



        public PassportViewModel(IAppCore appCore)
        {
            if (appCore == null)
            {
                throw new ArgumentNullException(nameof(appCore));
            }
            this.appCore = appCore;
            backCommand = new Command(OnBack);
            changePinCommand = new Command(OnChangePin);
            exitCommand = new Command(OnExit);

        }

        /// <summary>
        /// Initialize
        /// </summary>
        /// <returns>
        /// Success
        /// </returns>
        public async Task<bool> InitializeAsync()
        {
            // The finally block clears the busy flag on every path: success, a null passport or an
            // exception.
            this.IsLoading = true;
            try
            {
                IPassport passport = await appCore.ScanAsync();
                if (passport != null)
                {
                    // This is raised only for a non-null scan result; a null result returns false
                    // and leaves the binding untouched.
                    OnPropertyChanged(nameof(Passport));

                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                // The user sees a message, then a new generic exception is thrown without the
                // original as its inner exception, so callers must catch it.
                var ms = new MessageContext();
                ms.ShowMessage("Помилка", "Помилка зчитування ID-картки");
                throw new Exception("Can't read Id-card");
            }
            finally
            {
                IsLoading = false;
            }
        }

        void OnBack(object obj)
        {
            Back?.Invoke(this, new EventArgs());
        }

        void OnChangePin(object obj)
        {
            // Only PIN logins can change a PIN; after a CAN login the command does nothing.
            if (AccessType == AccessType.PacePin1 || AccessType == AccessType.PacePin2)
            {
                // ChangePin is raised on a thread-pool thread, and IsLoading stays true only while
                // the handlers run synchronously.
                Task.Run(() => 
                {
                    this.IsLoading = true;

                    ChangePin?.Invoke(this, AccessType);

                    this.IsLoading = false;
                });
            }
        }

        void OnExit(object obj)
        {
            Exit?.Invoke(this, new EventArgs());
        }
    }
}
