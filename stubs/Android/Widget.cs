// Stand-in for Android (Android.Widget): the widgets the layouts name, taking their text from the layout.
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class TextView : View
    {
        internal string Hint;

        public TextView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            this.Text = attrs.GetAttributeValue(AndroidNamespace, "text") ?? string.Empty;
            this.Hint = attrs.GetAttributeValue(AndroidNamespace, "hint");
        }

        public string Text { get; set; }
    }

    public class Button : TextView
    {
        public Button(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        internal Bitmap Bitmap;

        public ImageView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public void SetImageBitmap(Bitmap bm)
        {
            this.Bitmap = bm;
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        internal override ViewGroup.LayoutParams GenerateLayoutParams() => new LayoutParams(-2, -2);

        /// <summary>
        /// Holds only a width and a height, without the placement rules that Android's
        /// RelativeLayout.LayoutParams adds through AddRule.
        /// </summary>
        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }
    }
}
