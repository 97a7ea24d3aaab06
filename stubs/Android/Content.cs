// Stand-in for Android (Android.Content): contexts, intents and the dialog click arguments.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views.InputMethods;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public const string InputMethodService = "input_method";

        internal AndroidSystem Os;

        public Context ApplicationContext => this;

        public Java.Lang.Object GetSystemService(string name)
        {
            // Any other service name gives null in this stub, unlike Android, which returns the
            // matching system service; each call also makes a new InputMethodManager.
            return name == InputMethodService ? new InputMethodManager() : null;
        }
    }

    /// <summary>
    /// Names the activity to start and carries extras, such as the NFC tag.
    /// </summary>
    public class Intent : Java.Lang.Object
    {
        internal readonly Type Component;

        internal ActivityFlags Flags;

        private readonly Dictionary<string, Java.Lang.Object> extras = new Dictionary<string, Java.Lang.Object>();

        public Intent(Context packageContext, Type type)
        {
            this.Component = type;
        }

        public Intent(Context packageContext, Java.Lang.Class cls)
            : this(packageContext, cls.Type)
        {
        }

        public Intent AddFlags(ActivityFlags flags)
        {
            this.Flags |= flags;
            return this;
        }

        public Java.Lang.Object GetParcelableExtra(string name)
        {
            return this.extras.GetValueOrDefault(name);
        }

        internal void PutExtra(string name, Java.Lang.Object value)
        {
            this.extras[name] = value;
        }
    }

    [Flags]
    public enum ActivityFlags
    {
        SingleTop = 0x20000000
    }

    public class IntentFilter : Java.Lang.Object
    {
        internal readonly string Action;

        public IntentFilter(string action)
        {
            this.Action = action;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}
