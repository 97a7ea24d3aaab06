// Stand-in for Android (Android.App): activities driven through their lifecycle on an activity stack,
// alert dialogs handed to the host, pending intents.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Nfc;
using Android.OS;
using Android.Views;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }

        public bool MainLauncher { get; set; }

        public string Icon { get; set; }

        public string Theme { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        Ok = -1
    }

    /// <summary>
    /// One screen of the program; AndroidSystem creates it and calls its lifecycle methods.
    /// </summary>
    public class Activity : Context
    {
        internal Activity Caller;

        internal int RequestCode = -1;

        internal Result ResultCode = Result.Canceled;

        internal View Content;

        public Window Window { get; } = new Window();

        public IWindowManager WindowManager => this.Window;

        internal LayoutInflater LayoutInflater => new LayoutInflater(this);

        public virtual void OnBackPressed()
        {
            this.Finish();
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            return false;
        }

        /// <summary>
        /// Hands the touch to the views, from the root down.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev)
        {
            return this.Content != null && this.Content.Dispatch(ev);
        }

        public void SetContentView(int layoutResID)
        {
            this.Content = this.LayoutInflater.Inflate(layoutResID, null);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return this.Content?.FindViewById<T>(id);
        }

        /// <summary>
        /// The new activity starts once the current message is handled, as on Android.
        /// </summary>
        public void StartActivityForResult(Intent intent, int requestCode)
        {
            this.Os.Looper.Post(state => this.Os.Launch(intent.Component, this, requestCode), null);
        }

        public void SetResult(Result resultCode)
        {
            this.ResultCode = resultCode;
        }

        public void Finish()
        {
            this.Os.Finish(this);
        }

        internal void PerformCreate() => this.OnCreate(null);

        internal void PerformResume() => this.OnResume();

        internal void PerformPause() => this.OnPause();

        internal void PerformNewIntent(Intent intent) => this.OnNewIntent(intent);

        internal void PerformActivityResult(int requestCode, Result resultCode) => this.OnActivityResult(requestCode, resultCode, null);

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnNewIntent(Intent intent)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }
    }

    /// <summary>
    /// The system's side: the activity stack, the dialogs on screen, the NFC adapter (null on a
    /// device without NFC) and the main thread's looper.
    /// </summary>
    internal class AndroidSystem
    {
        internal readonly List<Activity> Activities = new List<Activity>();

        internal readonly List<AlertDialog> Dialogs = new List<AlertDialog>();

        internal readonly Looper Looper = new Looper();

        internal readonly NfcAdapter Nfc;

        internal AndroidSystem(bool hasNfc)
        {
            this.Nfc = hasNfc ? new NfcAdapter() : null;
        }

        internal Activity Top => this.Activities.LastOrDefault();

        /// <summary>
        /// Pauses the top activity and starts the new one on top of it; its OnResume follows
        /// once the awaited parts of its OnCreate have finished.
        /// </summary>
        internal void Launch(Type type, Activity caller, int requestCode)
        {
            this.Top?.PerformPause();
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Os = this;
            activity.Caller = caller;
            activity.RequestCode = requestCode;
            this.Activities.Add(activity);
            activity.PerformCreate();
            this.Looper.RunUntilIdle();
            activity.PerformResume();
        }

        /// <summary>
        /// Removes the activity; the one below it gets its result, if it asked for one, and resumes.
        /// </summary>
        internal void Finish(Activity activity)
        {
            bool top = activity == this.Top;
            if (top)
            {
                activity.PerformPause();
            }

            this.Activities.Remove(activity);
            if (top && this.Top != null)
            {
                if (activity.Caller == this.Top && activity.RequestCode >= 0)
                {
                    this.Top.PerformActivityResult(activity.RequestCode, activity.ResultCode);
                }

                this.Top.PerformResume();
            }
        }
    }

    /// <summary>
    /// A dialog with a title, a message and one button; Show hands it to the system, which keeps
    /// it on screen until it is dismissed.
    /// </summary>
    public class AlertDialog : Java.Lang.Object
    {
        internal string Title;

        internal string Message;

        internal EventHandler<DialogClickEventArgs> PositiveHandler;

        public class Builder
        {
            private readonly Context context;

            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                this.dialog.PositiveHandler = handler;
                return this;
            }

            public Builder SetMessage(string message)
            {
                this.dialog.Message = message;
                return this;
            }

            public Builder SetTitle(string title)
            {
                this.dialog.Title = title;
                return this;
            }

            public AlertDialog Show()
            {
                this.context.Os.Dialogs.Add(this.dialog);
                return this.dialog;
            }
        }
    }

    /// <summary>
    /// The framework fragment; nothing in the program puts one on screen.
    /// </summary>
    public class Fragment : Java.Lang.Object
    {
        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual void OnActivityCreated(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }
    }

    public class PendingIntent : Java.Lang.Object
    {
        internal Intent Intent;

        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, int flags)
        {
            return new PendingIntent { Intent = intent };
        }
    }
}
