// Stand-in for the Android system's part: starts the program's activity on the stand-in Android, reads
// one command a line, and after each prints the dialogs and the screen once the program is idle.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using DK.Ostebaronen.Droid.ViewPagerIndicator;
using IdCard;
using UaidReader.Droid;

namespace AndroidHost
{
    /// <summary>
    /// Usage: AndroidHost [--no-nfc] [--activity NAME] [--card FILE]. Commands: screen, tap ID,
    /// type ID TEXT, ok, card, remove, nfc on, nfc off, back, swipe left, swipe right, touch, quit.
    /// </summary>
    public class Host
    {
        private readonly Assembly program = typeof(MainActivity).Assembly;

        private readonly AndroidSystem android;

        private readonly IdCardChip card;

        /// <summary>
        /// Starts the activity marked MainLauncher, or the one named by --activity, in a new
        /// process of the program.
        /// </summary>
        public Host(params string[] args)
        {
            string activity = null;
            string cardFile = Path.Combine(AppContext.BaseDirectory, "card.json");
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--activity")
                {
                    activity = args[++i];
                }
                else if (args[i] == "--card")
                {
                    cardFile = args[++i];
                }
            }

            // A new process: the program's singleton starts empty.
            this.program.GetType("UaidReader.Droid.AppManager").GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            this.card = IdCardChip.Load(cardFile);
            this.android = new AndroidSystem(!args.Contains("--no-nfc"));
            Type type = this.program.GetTypes().First(t => activity == null ? t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true : t.Name == activity);
            this.OnMainThread(() => this.android.Launch(type, null, -1));
        }

        /// <summary>
        /// Gets whether an activity is left; back on the last one ends the program.
        /// </summary>
        public bool IsRunning => this.android.Top != null;

        public static void Main(string[] args)
        {
            var host = new Host(args);
            Console.Write(host.Screen());
            string line;
            while (host.IsRunning && (line = Console.ReadLine()) != null)
            {
                string output = host.Run(line);
                if (output == null)
                {
                    break;
                }

                Console.Write(output);
            }
        }

        /// <summary>
        /// Runs one command on the main thread and gives the dialogs and the screen once the
        /// program is idle; null for quit.
        /// </summary>
        public string Run(string command)
        {
            string[] words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            bool onView = words.Length > 0 && (words[0] == "tap" || words[0] == "type");
            string verb = string.Join(" ", words.Take(onView ? 1 : 2));
            if (verb == "quit" || !this.IsRunning)
            {
                return null;
            }

            View view = onView && words.Length > 1 ? this.Views(this.android.Top.Content).FirstOrDefault(v => this.Name(v) == words[1]) : null;
            string error = null;
            if (this.android.Dialogs.Count > 0 && (onView || verb.StartsWith("swipe") || verb == "touch"))
            {
                error = "a dialog is open: ok or back";
            }
            else if (onView && (view == null || (verb == "type" && !(view is EditText))))
            {
                error = "no such " + (verb == "type" ? "text field" : "view") + " on the screen: " + command;
            }
            else if (!this.Execute(verb, view, words.Length > 2 ? words[2] : string.Empty))
            {
                error = "unknown command: " + command;
            }

            return (error == null ? string.Empty : error + Environment.NewLine) + this.Screen();
        }

        /// <summary>
        /// The dialogs, then the top activity's name and a line per shown view that has an id.
        /// </summary>
        public string Screen()
        {
            var text = new StringBuilder();
            foreach (AlertDialog dialog in this.android.Dialogs)
            {
                text.AppendLine("dialog: " + dialog.Title + " | " + dialog.Message);
            }

            Activity top = this.android.Top;
            text.AppendLine(top == null ? "no activity" : top.GetType().Name);
            foreach (View view in top == null ? Enumerable.Empty<View>() : this.Views(top.Content).Where(v => this.Name(v) != null))
            {
                text.AppendLine((this.Name(view) + " " + view.GetType().Name + ": " + Describe(view)?.Replace("\n", " / ")).TrimEnd());
            }

            return text.ToString();
        }

        private static string Describe(View view)
        {
            switch (view)
            {
                case TextView textView:
                    return string.IsNullOrEmpty(textView.Text) && textView.Hint != null ? "[" + textView.Hint + "]" : textView.Text;
                case ImageView imageView:
                    return imageView.Bitmap == null ? "no image" : "image " + imageView.Bitmap.Width + "x" + imageView.Bitmap.Height;
                case TabPageIndicator indicator:
                    return indicator.Tabs;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// A finger down at one point and up at another 100 ms later, through the activity.
        /// </summary>
        private static void Touch(Activity activity, float from, float to)
        {
            activity.DispatchTouchEvent(new MotionEvent(MotionEventActions.Down, from, 0));
            activity.DispatchTouchEvent(new MotionEvent(MotionEventActions.Up, to, 100));
        }

        private bool Execute(string verb, View view, string text)
        {
            Activity top = this.android.Top;
            switch (verb)
            {
                case "screen":
                    return true;
                case "tap":
                    // As on a phone, the touch passes through the activity before the view's click.
                    this.OnMainThread(() =>
                    {
                        Touch(top, 540, 540);
                        view.PerformClick();
                    });
                    return true;
                case "type":
                    ((EditText)view).Text = text;
                    return true;
                case "ok":
                case "back":
                    // Back closes the open dialog without its button, or with none open goes to the activity.
                    AlertDialog dialog = this.android.Dialogs.LastOrDefault();
                    this.android.Dialogs.Remove(dialog);
                    this.OnMainThread(() =>
                    {
                        if (verb == "ok")
                        {
                            dialog?.PositiveHandler?.Invoke(dialog, new DialogClickEventArgs());
                        }
                        else if (dialog == null)
                        {
                            top.OnBackPressed();
                        }
                    });
                    return true;
                case "card":
                    this.OnMainThread(() => this.android.Nfc?.Discover(this.card.Transmit));
                    return true;
                case "remove":
                    this.android.Nfc?.Remove();
                    return true;
                case "nfc on":
                case "nfc off":
                    // The switch is in the system settings, so the program pauses meanwhile.
                    this.OnMainThread(() =>
                    {
                        top.PerformPause();
                        if (this.android.Nfc != null)
                        {
                            this.android.Nfc.IsEnabled = verb == "nfc on";
                        }

                        top.PerformResume();
                    });
                    return true;
                case "swipe left":
                case "swipe right":
                case "touch":
                    float from = verb == "swipe left" ? 900 : verb == "swipe right" ? 100 : 540;
                    float to = verb == "swipe left" ? 100 : verb == "swipe right" ? 900 : 540;
                    this.OnMainThread(() => Touch(top, from, to));
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Runs the action with the looper as the thread's SynchronizationContext, then handles
        /// messages until the program is idle.
        /// </summary>
        private void OnMainThread(Action action)
        {
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(this.android.Looper);
            try
            {
                action();
                this.android.Looper.RunUntilIdle();
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private IEnumerable<View> Views(View view)
        {
            if (view == null || view.Visibility != ViewStates.Visible)
            {
                return Enumerable.Empty<View>();
            }

            return new[] { view }.Concat((view as ViewGroup)?.Children.SelectMany(this.Views) ?? Enumerable.Empty<View>());
        }

        private string Name(View view)
        {
            return view.Id == -1 ? null : ResourceIdManager.GetName(this.program, "Id", view.Id);
        }
    }
}
