/*
 * Drives the login screen. It mirrors IAppCore's card readers in Devices and keeps that list in
 * step with reader add and remove events by marshalling onto the UI thread. It also holds the
 * chosen access type, the password text and two PUK values. Each command validates its input on a
 * thread-pool task, then calls Refresh on the selected reader and passes its connection to
 * CheckCardAsync. Logined is raised on a successful login and Reseted on an accepted PUK.
 * IsLoading is true only while the card is being checked.
 */
using UaidReader.Abstraction;
using UaidReader.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace UaidReader.Desktop.ViewModels
{
    public class LoginViewModel : BindableBase
    {        
        private IAppCore appCore;
        ICardReaderDevice selectedDevice;
        public ICardReaderDevice SelectedDevice
        {
            get
            {
                return selectedDevice;
            }
            set
            {
                SetProperty(ref selectedDevice, value);                
            }
        }

        AccessType accessType;
        public AccessType AccessType
        {
            get
            {
                return accessType;
            }
            set
            {
                // The password is cleared before the mode changes, so a CAN typed for one mode is
                // never submitted as a PIN; the Password setter also refreshes PasswordHide.
                Password = string.Empty;
                SetProperty(ref accessType, value);
            }
        }

        string password;
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                SetProperty(ref password, value);
                // PasswordHide is derived from password, so its change must be announced whenever
                // password changes.
                OnPropertyChanged(nameof(PasswordHide));
            }
        }

        string passwordHide;
        public string PasswordHide
        {
            // The mask is worked out from password, one asterisk per character: "1234" shows
            // "****", and null or empty shows nothing. The getter never reads passwordHide.
            get
            {
                if (string.IsNullOrEmpty(password))
                {
                    return "";
                }
                else
                {
                    return new string('*', password.Length);
                }
            }
            set
            {
                SetProperty(ref passwordHide, value);
            }
        }

        string puk1;
        public string Puk1
        {
            get
            {
                return puk1;
            }
            set
            {
                SetProperty(ref puk1, value);
            }
        }

        string puk2;
        public string Puk2
        {
            get
            {
                return puk2;
            }
            set
            {
                SetProperty(ref puk2, value);
            }
        }

        /// <summary>
        /// Filled from appCore in the constructor and afterwards changed only inside
        /// Dispatcher.Invoke, because a bound WPF collection must be changed on the UI thread.
        /// </summary>
        public ObservableCollection<ICardReaderDevice> Devices { get; set; }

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

        bool isShowPassword;
        public bool IsShowPassword
        {
            get
            {
                return isShowPassword;
            }
            set
            {
                SetProperty(ref isShowPassword, value);
                
            }
        }

        ICommand loginCommand;
        public ICommand LoginCommand
        {
            get
            {
                return loginCommand;
            }
            set
            {
                SetProperty(ref loginCommand, value);
            }
        }

        /// <summary>
        /// Raised from a thread-pool task, so handlers that touch the UI must marshal to the
        /// dispatcher themselves.
        /// </summary>
        public event EventHandler<EventArgs> Logined;

        ICommand resetPin1Command;
        public ICommand ResetPin1Command
        {
            get
            {
                return resetPin1Command;
            }
            set
            {
                SetProperty(ref resetPin1Command, value);
            }
        }

        ICommand resetPin2Command;
        public ICommand ResetPin2Command
        {
            get
            {
                return resetPin2Command;
            }
            set
            {
                SetProperty(ref resetPin2Command, value);
            }
        }

        /// <summary>
        /// The argument is PacePuk1 or PacePuk2 and names which PUK the card accepted; it is raised
        /// from a thread-pool task.
        /// </summary>
        public event EventHandler<AccessType> Reseted;

        ICommand clearPasswordCommand;
        public ICommand ClearPasswordCommand
        {
            get
            {
                return clearPasswordCommand;
            }
            set
            {
                SetProperty(ref clearPasswordCommand, value);
            }
        }


        public LoginViewModel(IAppCore appCore)
        {
            if (appCore == null)
            {
                throw new ArgumentNullException(nameof(appCore));
            }

            this.appCore = appCore;
            this.appCore.DeviceAdded += OnDeviceAdded;
            this.appCore.DeviceRemoved += OnDeviceRemoved;

            Devices = new ObservableCollection<ICardReaderDevice>();
            foreach (var item in this.appCore.CardReaderDevices)
            {
                Devices.Add(item);
            }
            // The first reader is selected, or null when none is attached; OnDeviceAdded fills the
            // selection later.
            selectedDevice = Devices.FirstOrDefault();
            accessType = AccessType.PaceCan;
            // Command fields are assigned directly, so no change notifications fire during
            // construction.
            loginCommand = new Command(OnLogin);
            resetPin1Command = new Command(OnResetPin1);
            resetPin2Command = new Command(OnResetPin2);
            clearPasswordCommand = new Command(OnClearPassword);
        }

        void OnLogin(object obj)
        {
            // Validation and the card call both run off the UI thread. The checks run in a fixed
            // order: empty, then digits only, then length. For example, a CAN of "12a" reports the
            // digits error before any length error, and "12345" passes the first two checks but
            // fails the six-character rule.
            Task.Run(async () => 
            {
                // The reader is taken once, so a removal during the check can't null it here.
                ICardReaderDevice device = this.selectedDevice;
                if (device == null)
                {
                    MessageBox.Show("Виберить зчитувач", "Помилка зчитування", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // These rules apply only to PaceCan, PacePin1 and PacePin2; any other access type
                // reaches the card without validation.
                if (accessType == AccessType.PaceCan && string.IsNullOrWhiteSpace(password))
                {
                    MessageBox.Show("CAN не може бути нульовий", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if(accessType == AccessType.PacePin1 && string.IsNullOrWhiteSpace(password))
                {
                    MessageBox.Show("PIN1 не може бути нульовий", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (accessType == AccessType.PacePin2 && string.IsNullOrWhiteSpace(password))
                {
                    MessageBox.Show("PIN2 не може бути нульовий", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                if (accessType == AccessType.PaceCan)
                {
                    // char.IsDigit accepts any Unicode decimal digit, not only ASCII 0–9, so such
                    // characters pass this check.
                    int nonDigitCount = password.Where(p => !char.IsDigit(p)).Count();
                    if (nonDigitCount > 0)
                    {
                        MessageBox.Show("В CAN повинні бути тільки цифри!", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                if (accessType == AccessType.PacePin1)
                {
                    int nonDigitCount = password.Where(p => !char.IsDigit(p)).Count();
                    if (nonDigitCount > 0)
                    {
                        MessageBox.Show("В PIN1 повинні бути тільки цифри!", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }
                if (accessType == AccessType.PacePin2)
                {
                    int nonDigitCount = password.Where(p => !char.IsDigit(p)).Count();
                    if (nonDigitCount > 0)
                    {
                        MessageBox.Show("В PIN2 повинні бути тільки цифри!", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                }


                // A CAN must be exactly 6 characters and each PIN exactly 4.
                if (accessType == AccessType.PaceCan && password.Length != 6)
                {
                    MessageBox.Show("Невірна кількість символів в CAN", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (accessType == AccessType.PacePin1 && password.Length != 4)
                {
                    MessageBox.Show("Невірна кількість символів в PIN1", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (accessType == AccessType.PacePin2 && password.Length != 4)
                {
                    MessageBox.Show("Невірна кількість символів в PIN2", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // The busy state is set only after validation passes, so rejected input never
                // shows it.
                this.IsLoading = true;

                try
                {
                    // refresh for connect
                    device.Refresh();

                    // A false result ends the attempt silently; only an exception produces an
                    // error message.
                    bool result = await this.appCore.CheckCardAsync(device.Connection, password, accessType);
                    if (result)
                    {
                        // call event
                        Logined?.Invoke(this, new EventArgs());
                    }
                }
                catch (Exception)
                {
                    // Any exception, including one thrown by Refresh, is reported with the same
                    // generic message.
                    MessageBox.Show("Помилка зчитування ID-картки", "Помилка", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                // This is reached after success, a false result or a caught exception, but not
                // after the early returns, which never set the busy flag.
                this.IsLoading = false;
            });
        }

        /// <summary>
        /// For a PUK the order is empty, then length, then digits, which differs from login. For
        /// example, "1234567a" passes the 8-character rule and then fails the digits check, while
        /// "123" fails on length.
        /// </summary>
        void OnResetPin1(object obj)
        {
            Task.Run(async () => 
            {
                // The reader is taken once, so a removal during the check can't null it here.
                ICardReaderDevice device = this.selectedDevice;
                if (device == null)
                {
                    MessageBox.Show("Виберить зчитувач", "Помилка зчитування", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                if(string.IsNullOrWhiteSpace(puk1))
                {
                    MessageBox.Show("PUK1 не можу бути нульовий", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if(puk1.Length != 8)
                {
                    MessageBox.Show("Невірна кількість символів в PUK1", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }                

                int nonDigitCount = puk1.Where(p => !char.IsDigit(p)).Count();
                if (nonDigitCount > 0)
                {
                    MessageBox.Show("В PUK1 повинні бути тільки цифри!", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                this.IsLoading = true;

                try
                {
                    // refresh for connect
                    device.Refresh();

                    bool result = await this.appCore.CheckCardAsync(device.Connection, puk1, AccessType.PacePuk1);
                    if (result)
                    {
                        // The busy flag is cleared before Reseted is raised, so handlers already
                        // see the idle state.
                        this.IsLoading = false;
                        Reseted?.Invoke(this, AccessType.PacePuk1);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Помилка зчитування ID-картки", "Помилка", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                // The PUK is wiped after every attempt that reached the card, whether it succeeded
                // or failed, but not after a validation rejection.
                Puk1 = "";

                this.IsLoading = false;
            });
        }
        /// <summary>
        /// Same flow as OnResetPin1, but for PUK2, raising Reseted with AccessType.PacePuk2.
        /// </summary>
        void OnResetPin2(object obj)
        {
            Task.Run(async () =>
            {
                ICardReaderDevice device = this.selectedDevice;
                if (device == null)
                {
                    MessageBox.Show("Виберить зчитувач", "Помилка зчитування", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                if (string.IsNullOrWhiteSpace(puk2))
                {
                    MessageBox.Show("PUK2 не можу бути нульовий", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                if (puk2.Length != 8)
                {
                    MessageBox.Show("Невірна кількість символів в PUK2", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                int nonDigitCount = puk2.Where(p => !char.IsDigit(p)).Count();
                if (nonDigitCount > 0)
                {
                    MessageBox.Show("В PUK2 повинні бути тільки цифри!", "Помилка вводу", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                this.IsLoading = true;

                try
                {
                    // refresh for connect
                    device.Refresh();

                    bool result = await this.appCore.CheckCardAsync(device.Connection, puk2, AccessType.PacePuk2);
                    if (result)
                    {
                        this.IsLoading = false;
                        Reseted?.Invoke(this, AccessType.PacePuk2);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("Помилка зчитування ID-картки", "Помилка", MessageBoxButton.OK, MessageBoxImage.Error);
                }

                // As with PUK1, the entry is wiped only after an attempt reached the card.
                Puk2 = "";

                this.IsLoading = false;
            });
        }

        void OnClearPassword(object obj)
        {
            // The value goes through the property, so PasswordHide is announced as well.
            Password = "";
        }

        void OnDeviceAdded(object sender, ICardReaderDevice e)
        {
            // Invoke blocks the thread raising the event until the UI thread has added the reader.
            Application.Current.Dispatcher.Invoke(() => 
            {
                Devices.Add(e);
                // A reader is selected automatically only when none is selected; an existing
                // choice is kept.
                if(selectedDevice == null)
                {
                    SelectedDevice = Devices.FirstOrDefault();
                }
            });
        }

        void OnDeviceRemoved(object sender, ICardReaderDevice e)
        {
            Application.Current.Dispatcher.Invoke(() =>
            {
                Devices.Remove(e);
                // This is a reference comparison on the interface. If the removed reader was
                // selected, the selection falls to the first remaining reader, or to null when the
                // list is empty.
                if (selectedDevice == e)
                {
                    SelectedDevice = Devices.FirstOrDefault();
                }
            });
        }
    }
}
