// Stand-in for Android (Android.Views and its Animations and InputMethods): views built from layout
// files, touch dispatch, the gesture detector, the window and display.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Gone = 8
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1
    }

    public interface IMenuItem
    {
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    public class View : Java.Lang.Object
    {
        internal const string AndroidNamespace = "http://schemas.android.com/apk/res/android";

        internal int Id = -1;

        internal ViewGroup Parent;

        internal readonly Context Context;

        public View(Context context)
        {
            this.Context = context;
        }

        /// <summary>
        /// Takes android:visibility from the layout.
        /// </summary>
        public View(Context context, IAttributeSet attrs)
            : this(context)
        {
            this.Visibility = attrs.GetAttributeValue(AndroidNamespace, "visibility") == "gone" ? ViewStates.Gone : ViewStates.Visible;
        }

        public event EventHandler Click;

        public ViewStates Visibility { get; set; }

        public bool Enabled { get; set; } = true;

        public bool IsShown => this.Visibility == ViewStates.Visible && (this.Parent == null || this.Parent.IsShown);

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        /// <summary>
        /// Gives the width from the layout parameters, so match parent (-1) and wrap content (-2)
        /// both come out as 0, whereas Android gives the width found by the last measure pass.
        /// </summary>
        public int MeasuredWidth => Math.Max(0, this.LayoutParameters?.Width ?? 0);

        public Animation Animation { get; set; }

        public Java.Lang.Object WindowToken => (this.Context as Activity)?.Window;

        public void StartAnimation(Animation animation)
        {
            // Only stores the animation and nothing runs, unlike Android, which starts animating
            // the view.
            this.Animation = animation;
        }

        public bool RequestFocus()
        {
            return this.IsShown;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)this.Find(id);
        }

        public virtual bool OnTouchEvent(MotionEvent e)
        {
            return false;
        }

        internal virtual View Find(int id) => this.Id == id ? this : null;

        internal virtual bool Dispatch(MotionEvent e) => this.OnTouchEvent(e);

        internal void PerformClick()
        {
            if (this.Enabled)
            {
                this.Click?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context)
            : base(context)
        {
        }

        public ViewGroup(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public virtual bool OnInterceptTouchEvent(MotionEvent ev)
        {
            return false;
        }

        internal void AddView(View child)
        {
            this.Children.Add(child);
            child.Parent = this;
            child.LayoutParameters = child.LayoutParameters ?? this.GenerateLayoutParams();
        }

        internal void RemoveAllViews()
        {
            this.Children.ForEach(child => child.Parent = null);
            this.Children.Clear();
        }

        internal virtual LayoutParams GenerateLayoutParams() => new LayoutParams(-2, -2);

        internal override View Find(int id) => base.Find(id) ?? this.Children.Select(child => child.Find(id)).FirstOrDefault(view => view != null);

        /// <summary>
        /// A touch the group does not intercept goes to its shown children, and to the group
        /// itself when none of them takes it.
        /// </summary>
        internal override bool Dispatch(MotionEvent e)
        {
            if (this.OnInterceptTouchEvent(e))
            {
                return this.OnTouchEvent(e);
            }

            // Children are tried first to last with no test of where the touch lies, whereas
            // Android offers a touch only to children under the touch point, topmost first.
            return this.Children.ToList().Any(child => child.Visibility == ViewStates.Visible && child.Dispatch(e)) || this.OnTouchEvent(e);
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;

            public LayoutParams(int width, int height)
            {
                this.Width = width;
                this.Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }
    }

    /// <summary>
    /// Builds views from Resources/layout/NAME.axml beside the program, NAME being the
    /// Resource.Layout field holding the id; android:id="@+id/x" is Resource.Id.x.
    /// </summary>
    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;

        private readonly Assembly program;

        internal LayoutInflater(Context context)
        {
            this.context = context;
            this.program = context.GetType().Assembly;
        }

        /// <summary>
        /// With a root the view is added to it and the root is returned.
        /// </summary>
        public View Inflate(int resource, ViewGroup root)
        {
            string name = ResourceIdManager.GetName(this.program, "Layout", resource);
            View view = this.Create(XElement.Load(Path.Combine(Path.GetDirectoryName(this.program.Location), "Resources", "layout", name + ".axml")));
            if (root == null)
            {
                return view;
            }

            root.AddView(view);
            return root;
        }

        private View Create(XElement element)
        {
            string name = element.Name.LocalName.Contains('.') ? element.Name.LocalName : "Android.Widget." + element.Name.LocalName;
            Type type = new[] { typeof(View).Assembly, this.program }.SelectMany(a => a.GetTypes())
                .First(t => string.Equals(t.FullName, name, StringComparison.OrdinalIgnoreCase));
            var view = (View)Activator.CreateInstance(type, this.context, new AttributeSet(element));
            string id = element.Attribute(XName.Get("id", View.AndroidNamespace))?.Value;
            if (id != null)
            {
                view.Id = ResourceIdManager.GetId(this.program, "Id", id.Substring(id.IndexOf('/') + 1));
            }

            foreach (XElement child in element.Elements())
            {
                ((ViewGroup)view).AddView(this.Create(child));
            }

            return view;
        }

        private class AttributeSet : IAttributeSet
        {
            private readonly XElement element;

            public AttributeSet(XElement element)
            {
                this.element = element;
            }

            public string GetAttributeValue(string namespaceURI, string name) => this.element.Attribute(XName.Get(name, namespaceURI))?.Value;
        }
    }

    public class Window : Java.Lang.Object, IWindowManager
    {
        internal readonly List<WindowFeatures> Features = new List<WindowFeatures>();

        public Display DefaultDisplay { get; } = new Display();

        public bool RequestFeature(WindowFeatures featureId)
        {
            // Always records the feature and returns true, whereas Android throws once content has
            // been added to the window.
            this.Features.Add(featureId);
            return true;
        }
    }

    public class Display : Java.Lang.Object
    {
        public void GetSize(Point outSize)
        {
            // A fixed 1080 by 1920 size, not the size of any real display.
            outSize.X = 1080;
            outSize.Y = 1920;
        }
    }

    public class MotionEvent : Java.Lang.Object
    {
        internal readonly MotionEventActions Action;

        internal readonly float X;

        internal readonly long Time;

        internal MotionEvent(MotionEventActions action, float x, long time)
        {
            this.Action = action;
            this.X = x;
            this.Time = time;
        }
    }

    /// <summary>
    /// Turns a down and up pair into a fling, when the finger moved further than FlingDistance,
    /// or else a single tap.
    /// </summary>
    public class GestureDetector : Java.Lang.Object
    {
        private const float FlingDistance = 100;

        private readonly IOnGestureListener listener;

        private MotionEvent down;

        public GestureDetector(Context context, IOnGestureListener listener)
        {
            this.listener = listener;
        }

        public interface IOnGestureListener
        {
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);

            bool OnSingleTapUp(MotionEvent e);
        }

        public bool OnTouchEvent(MotionEvent ev)
        {
            MotionEvent start = this.down;
            this.down = ev.Action == MotionEventActions.Down ? ev : null;
            if (start == null || ev.Action != MotionEventActions.Up)
            {
                return ev.Action == MotionEventActions.Down;
            }

            float distance = ev.X - start.X;
            // A fling is decided by distance alone, and its velocity comes only from the down and
            // up events, with Y velocity always 0; Android tracks each move and needs a minimum
            // fling velocity. For example, down at 900 at time 0 and up at 100 at time 100 give a
            // distance of -800 and a velocity of -800 * 1000 / 100 = -8000.
            return Math.Abs(distance) > FlingDistance
                ? this.listener.OnFling(start, ev, distance * 1000 / Math.Max(1, ev.Time - start.Time), 0)
                : this.listener.OnSingleTapUp(ev);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
        {
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
            {
                return false;
            }

            public virtual bool OnSingleTapUp(MotionEvent e)
            {
                return false;
            }
        }
    }
}

namespace Android.Views.Animations
{
    public enum Dimension
    {
        RelativeToSelf = 1
    }

    public enum RepeatMode
    {
        Restart = 1
    }

    public class Animation : Java.Lang.Object
    {
        public const int Infinite = -1;

        public long Duration { get; set; }

        public int RepeatCount { get; set; }

        public RepeatMode RepeatMode { get; set; }
    }

    public class RotateAnimation : Animation
    {
        /// <summary>
        /// Every argument is ignored, so the animation holds only the properties set on it
        /// afterwards.
        /// </summary>
        public RotateAnimation(float fromDegrees, float toDegrees, Dimension pivotXType, float pivotXValue, Dimension pivotYType, float pivotYValue)
        {
        }
    }

    public class TranslateAnimation : Animation
    {
        /// <summary>
        /// Every argument is ignored here too.
        /// </summary>
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
        {
        }
    }
}

namespace Android.Views.InputMethods
{
    [Flags]
    public enum HideSoftInputFlags
    {
        NotAlways = 2
    }

    /// <summary>
    /// There is no soft keyboard; hiding it does nothing.
    /// </summary>
    public class InputMethodManager : Java.Lang.Object
    {
        public bool HideSoftInputFromWindow(Java.Lang.Object windowToken, HideSoftInputFlags flags)
        {
            return false;
        }
    }
}
