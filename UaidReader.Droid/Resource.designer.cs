#pragma warning disable 1591

namespace UaidReader.Droid {
	
	
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "1.0.0.0")]
	public class Resource {
		
		static Resource() {
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
		
		public static void UpdateIdValues() {
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.centered = global::UaidReader.Droid.Resource.Attribute.centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.clipPadding = global::UaidReader.Droid.Resource.Attribute.clipPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.fadeDelay = global::UaidReader.Droid.Resource.Attribute.fadeDelay;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.fadeLength = global::UaidReader.Droid.Resource.Attribute.fadeLength;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.fades = global::UaidReader.Droid.Resource.Attribute.fades;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.fillColor = global::UaidReader.Droid.Resource.Attribute.fillColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerColor = global::UaidReader.Droid.Resource.Attribute.footerColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerIndicatorHeight = global::UaidReader.Droid.Resource.Attribute.footerIndicatorHeight;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerIndicatorStyle = global::UaidReader.Droid.Resource.Attribute.footerIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerIndicatorUnderlinePadding = global::UaidReader.Droid.Resource.Attribute.footerIndicatorUnderlinePadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerLineHeight = global::UaidReader.Droid.Resource.Attribute.footerLineHeight;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.footerPadding = global::UaidReader.Droid.Resource.Attribute.footerPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.gapWidth = global::UaidReader.Droid.Resource.Attribute.gapWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.linePosition = global::UaidReader.Droid.Resource.Attribute.linePosition;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.lineWidth = global::UaidReader.Droid.Resource.Attribute.lineWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.pageColor = global::UaidReader.Droid.Resource.Attribute.pageColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.radius = global::UaidReader.Droid.Resource.Attribute.radius;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.selectedBold = global::UaidReader.Droid.Resource.Attribute.selectedBold;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.selectedColor = global::UaidReader.Droid.Resource.Attribute.selectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.snap = global::UaidReader.Droid.Resource.Attribute.snap;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.strokeColor = global::UaidReader.Droid.Resource.Attribute.strokeColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.strokeWidth = global::UaidReader.Droid.Resource.Attribute.strokeWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.titlePadding = global::UaidReader.Droid.Resource.Attribute.titlePadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.topPadding = global::UaidReader.Droid.Resource.Attribute.topPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.unselectedColor = global::UaidReader.Droid.Resource.Attribute.unselectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiCirclePageIndicatorStyle = global::UaidReader.Droid.Resource.Attribute.vpiCirclePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiIconPageIndicatorStyle = global::UaidReader.Droid.Resource.Attribute.vpiIconPageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiLinePageIndicatorStyle = global::UaidReader.Droid.Resource.Attribute.vpiLinePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiTabPageIndicatorStyle = global::UaidReader.Droid.Resource.Attribute.vpiTabPageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiTitlePageIndicatorStyle = global::UaidReader.Droid.Resource.Attribute.vpiTitlePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Attribute.vpiUnderlinePageIndicatorStyle = global::UaidReader.Droid.Resource.Attribute.vpiUnderlinePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_circle_indicator_centered = global::UaidReader.Droid.Resource.Boolean.default_circle_indicator_centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_circle_indicator_snap = global::UaidReader.Droid.Resource.Boolean.default_circle_indicator_snap;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_line_indicator_centered = global::UaidReader.Droid.Resource.Boolean.default_line_indicator_centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_title_indicator_selected_bold = global::UaidReader.Droid.Resource.Boolean.default_title_indicator_selected_bold;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Boolean.default_underline_indicator_fades = global::UaidReader.Droid.Resource.Boolean.default_underline_indicator_fades;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_circle_indicator_fill_color = global::UaidReader.Droid.Resource.Color.default_circle_indicator_fill_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_circle_indicator_page_color = global::UaidReader.Droid.Resource.Color.default_circle_indicator_page_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_circle_indicator_stroke_color = global::UaidReader.Droid.Resource.Color.default_circle_indicator_stroke_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_line_indicator_selected_color = global::UaidReader.Droid.Resource.Color.default_line_indicator_selected_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_line_indicator_unselected_color = global::UaidReader.Droid.Resource.Color.default_line_indicator_unselected_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_title_indicator_footer_color = global::UaidReader.Droid.Resource.Color.default_title_indicator_footer_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_title_indicator_selected_color = global::UaidReader.Droid.Resource.Color.default_title_indicator_selected_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_title_indicator_text_color = global::UaidReader.Droid.Resource.Color.default_title_indicator_text_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.default_underline_indicator_selected_color = global::UaidReader.Droid.Resource.Color.default_underline_indicator_selected_color;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__background_holo_dark = global::UaidReader.Droid.Resource.Color.vpi__background_holo_dark;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__background_holo_light = global::UaidReader.Droid.Resource.Color.vpi__background_holo_light;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_disabled_holo_dark = global::UaidReader.Droid.Resource.Color.vpi__bright_foreground_disabled_holo_dark;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_disabled_holo_light = global::UaidReader.Droid.Resource.Color.vpi__bright_foreground_disabled_holo_light;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_holo_dark = global::UaidReader.Droid.Resource.Color.vpi__bright_foreground_holo_dark;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_holo_light = global::UaidReader.Droid.Resource.Color.vpi__bright_foreground_holo_light;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_inverse_holo_dark = global::UaidReader.Droid.Resource.Color.vpi__bright_foreground_inverse_holo_dark;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__bright_foreground_inverse_holo_light = global::UaidReader.Droid.Resource.Color.vpi__bright_foreground_inverse_holo_light;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__dark_theme = global::UaidReader.Droid.Resource.Color.vpi__dark_theme;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Color.vpi__light_theme = global::UaidReader.Droid.Resource.Color.vpi__light_theme;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_circle_indicator_radius = global::UaidReader.Droid.Resource.Dimension.default_circle_indicator_radius;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_circle_indicator_stroke_width = global::UaidReader.Droid.Resource.Dimension.default_circle_indicator_stroke_width;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_line_indicator_gap_width = global::UaidReader.Droid.Resource.Dimension.default_line_indicator_gap_width;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_line_indicator_line_width = global::UaidReader.Droid.Resource.Dimension.default_line_indicator_line_width;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_line_indicator_stroke_width = global::UaidReader.Droid.Resource.Dimension.default_line_indicator_stroke_width;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_clip_padding = global::UaidReader.Droid.Resource.Dimension.default_title_indicator_clip_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_indicator_height = global::UaidReader.Droid.Resource.Dimension.default_title_indicator_footer_indicator_height;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_indicator_underline_padding = global::UaidReader.Droid.Resource.Dimension.default_title_indicator_footer_indicator_underline_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_line_height = global::UaidReader.Droid.Resource.Dimension.default_title_indicator_footer_line_height;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_footer_padding = global::UaidReader.Droid.Resource.Dimension.default_title_indicator_footer_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_text_size = global::UaidReader.Droid.Resource.Dimension.default_title_indicator_text_size;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_title_padding = global::UaidReader.Droid.Resource.Dimension.default_title_indicator_title_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Dimension.default_title_indicator_top_padding = global::UaidReader.Droid.Resource.Dimension.default_title_indicator_top_padding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_indicator = global::UaidReader.Droid.Resource.Drawable.vpi__tab_indicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_selected_focused_holo = global::UaidReader.Droid.Resource.Drawable.vpi__tab_selected_focused_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_selected_holo = global::UaidReader.Droid.Resource.Drawable.vpi__tab_selected_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_selected_pressed_holo = global::UaidReader.Droid.Resource.Drawable.vpi__tab_selected_pressed_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_unselected_focused_holo = global::UaidReader.Droid.Resource.Drawable.vpi__tab_unselected_focused_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_unselected_holo = global::UaidReader.Droid.Resource.Drawable.vpi__tab_unselected_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Drawable.vpi__tab_unselected_pressed_holo = global::UaidReader.Droid.Resource.Drawable.vpi__tab_unselected_pressed_holo;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.bottom = global::UaidReader.Droid.Resource.Id.bottom;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.none = global::UaidReader.Droid.Resource.Id.none;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.top = global::UaidReader.Droid.Resource.Id.top;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.triangle = global::UaidReader.Droid.Resource.Id.triangle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Id.underline = global::UaidReader.Droid.Resource.Id.underline;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_circle_indicator_orientation = global::UaidReader.Droid.Resource.Integer.default_circle_indicator_orientation;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_title_indicator_footer_indicator_style = global::UaidReader.Droid.Resource.Integer.default_title_indicator_footer_indicator_style;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_title_indicator_line_position = global::UaidReader.Droid.Resource.Integer.default_title_indicator_line_position;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_underline_indicator_fade_delay = global::UaidReader.Droid.Resource.Integer.default_underline_indicator_fade_delay;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Integer.default_underline_indicator_fade_length = global::UaidReader.Droid.Resource.Integer.default_underline_indicator_fade_length;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.TextAppearance_TabPageIndicator = global::UaidReader.Droid.Resource.Style.TextAppearance_TabPageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.Theme_PageIndicatorDefaults = global::UaidReader.Droid.Resource.Style.Theme_PageIndicatorDefaults;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.Widget = global::UaidReader.Droid.Resource.Style.Widget;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.Widget_IconPageIndicator = global::UaidReader.Droid.Resource.Style.Widget_IconPageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Style.Widget_TabPageIndicator = global::UaidReader.Droid.Resource.Style.Widget_TabPageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_android_background = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator_android_background;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_android_orientation = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator_android_orientation;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_centered = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator_centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_fillColor = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator_fillColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_pageColor = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator_pageColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_radius = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator_radius;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_snap = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator_snap;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_strokeColor = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator_strokeColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.CirclePageIndicator_strokeWidth = global::UaidReader.Droid.Resource.Styleable.CirclePageIndicator_strokeWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator = global::UaidReader.Droid.Resource.Styleable.LinePageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_android_background = global::UaidReader.Droid.Resource.Styleable.LinePageIndicator_android_background;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_centered = global::UaidReader.Droid.Resource.Styleable.LinePageIndicator_centered;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_gapWidth = global::UaidReader.Droid.Resource.Styleable.LinePageIndicator_gapWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_lineWidth = global::UaidReader.Droid.Resource.Styleable.LinePageIndicator_lineWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_selectedColor = global::UaidReader.Droid.Resource.Styleable.LinePageIndicator_selectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_strokeWidth = global::UaidReader.Droid.Resource.Styleable.LinePageIndicator_strokeWidth;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.LinePageIndicator_unselectedColor = global::UaidReader.Droid.Resource.Styleable.LinePageIndicator_unselectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_android_background = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_android_background;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_android_textColor = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_android_textColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_android_textSize = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_android_textSize;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_clipPadding = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_clipPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerColor = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_footerColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerIndicatorHeight = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_footerIndicatorHeight;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerIndicatorStyle = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_footerIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerIndicatorUnderlinePadding = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_footerIndicatorUnderlinePadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerLineHeight = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_footerLineHeight;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_footerPadding = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_footerPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_linePosition = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_linePosition;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_selectedBold = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_selectedBold;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_selectedColor = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_selectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_titlePadding = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_titlePadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.TitlePageIndicator_topPadding = global::UaidReader.Droid.Resource.Styleable.TitlePageIndicator_topPadding;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator = global::UaidReader.Droid.Resource.Styleable.UnderlinePageIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_android_background = global::UaidReader.Droid.Resource.Styleable.UnderlinePageIndicator_android_background;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_fadeDelay = global::UaidReader.Droid.Resource.Styleable.UnderlinePageIndicator_fadeDelay;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_fadeLength = global::UaidReader.Droid.Resource.Styleable.UnderlinePageIndicator_fadeLength;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_fades = global::UaidReader.Droid.Resource.Styleable.UnderlinePageIndicator_fades;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.UnderlinePageIndicator_selectedColor = global::UaidReader.Droid.Resource.Styleable.UnderlinePageIndicator_selectedColor;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator = global::UaidReader.Droid.Resource.Styleable.ViewPagerIndicator;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiCirclePageIndicatorStyle = global::UaidReader.Droid.Resource.Styleable.ViewPagerIndicator_vpiCirclePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiIconPageIndicatorStyle = global::UaidReader.Droid.Resource.Styleable.ViewPagerIndicator_vpiIconPageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiLinePageIndicatorStyle = global::UaidReader.Droid.Resource.Styleable.ViewPagerIndicator_vpiLinePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiTabPageIndicatorStyle = global::UaidReader.Droid.Resource.Styleable.ViewPagerIndicator_vpiTabPageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiTitlePageIndicatorStyle = global::UaidReader.Droid.Resource.Styleable.ViewPagerIndicator_vpiTitlePageIndicatorStyle;
			global::DK.Ostebaronen.Droid.ViewPagerIndicator.Resource.Styleable.ViewPagerIndicator_vpiUnderlinePageIndicatorStyle = global::UaidReader.Droid.Resource.Styleable.ViewPagerIndicator_vpiUnderlinePageIndicatorStyle;
		}
		
		public class Attribute {
			
			// aapt resource value: 0x7f010006
			public const int centered = 2130771974;
			
			// aapt resource value: 0x7f010011
			public const int clipPadding = 2130771985;
			
			// aapt resource value: 0x7f01001d
			public const int fadeDelay = 2130771997;
			
			// aapt resource value: 0x7f01001e
			public const int fadeLength = 2130771998;
			
			// aapt resource value: 0x7f01001c
			public const int fades = 2130771996;
			
			// aapt resource value: 0x7f01000a
			public const int fillColor = 2130771978;
			
			// aapt resource value: 0x7f010012
			public const int footerColor = 2130771986;
			
			// aapt resource value: 0x7f010015
			public const int footerIndicatorHeight = 2130771989;
			
			// aapt resource value: 0x7f010014
			public const int footerIndicatorStyle = 2130771988;
			
			// aapt resource value: 0x7f010016
			public const int footerIndicatorUnderlinePadding = 2130771990;
			
			// aapt resource value: 0x7f010013
			public const int footerLineHeight = 2130771987;
			
			// aapt resource value: 0x7f010017
			public const int footerPadding = 2130771991;
			
			// aapt resource value: 0x7f010010
			public const int gapWidth = 2130771984;
			
			// aapt resource value: 0x7f010018
			public const int linePosition = 2130771992;
			
			// aapt resource value: 0x7f01000f
			public const int lineWidth = 2130771983;
			
			// aapt resource value: 0x7f01000b
			public const int pageColor = 2130771979;
			
			// aapt resource value: 0x7f01000c
			public const int radius = 2130771980;
			
			// aapt resource value: 0x7f010019
			public const int selectedBold = 2130771993;
			
			// aapt resource value: 0x7f010007
			public const int selectedColor = 2130771975;
			
			// aapt resource value: 0x7f01000d
			public const int snap = 2130771981;
			
			// aapt resource value: 0x7f01000e
			public const int strokeColor = 2130771982;
			
			// aapt resource value: 0x7f010008
			public const int strokeWidth = 2130771976;
			
			// aapt resource value: 0x7f01001a
			public const int titlePadding = 2130771994;
			
			// aapt resource value: 0x7f01001b
			public const int topPadding = 2130771995;
			
			// aapt resource value: 0x7f010009
			public const int unselectedColor = 2130771977;
			
			// aapt resource value: 0x7f010000
			public const int vpiCirclePageIndicatorStyle = 2130771968;
			
			// aapt resource value: 0x7f010001
			public const int vpiIconPageIndicatorStyle = 2130771969;
			
			// aapt resource value: 0x7f010002
			public const int vpiLinePageIndicatorStyle = 2130771970;
			
			// aapt resource value: 0x7f010004
			public const int vpiTabPageIndicatorStyle = 2130771972;
			
			// aapt resource value: 0x7f010003
			public const int vpiTitlePageIndicatorStyle = 2130771971;
			
			// aapt resource value: 0x7f010005
			public const int vpiUnderlinePageIndicatorStyle = 2130771973;
			
			static Attribute() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Attribute() {
			}
		}
		
		public class Boolean {
			
			// aapt resource value: 0x7f060000
			public const int default_circle_indicator_centered = 2131099648;
			
			// aapt resource value: 0x7f060001
			public const int default_circle_indicator_snap = 2131099649;
			
			// aapt resource value: 0x7f060002
			public const int default_line_indicator_centered = 2131099650;
			
			// aapt resource value: 0x7f060003
			public const int default_title_indicator_selected_bold = 2131099651;
			
			// aapt resource value: 0x7f060004
			public const int default_underline_indicator_fades = 2131099652;
			
			static Boolean() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Boolean() {
			}
		}
		
		public class Color {
			
			// aapt resource value: 0x7f050008
			public const int default_circle_indicator_fill_color = 2131034120;
			
			// aapt resource value: 0x7f050009
			public const int default_circle_indicator_page_color = 2131034121;
			
			// aapt resource value: 0x7f05000a
			public const int default_circle_indicator_stroke_color = 2131034122;
			
			// aapt resource value: 0x7f05000b
			public const int default_line_indicator_selected_color = 2131034123;
			
			// aapt resource value: 0x7f05000c
			public const int default_line_indicator_unselected_color = 2131034124;
			
			// aapt resource value: 0x7f05000d
			public const int default_title_indicator_footer_color = 2131034125;
			
			// aapt resource value: 0x7f05000e
			public const int default_title_indicator_selected_color = 2131034126;
			
			// aapt resource value: 0x7f05000f
			public const int default_title_indicator_text_color = 2131034127;
			
			// aapt resource value: 0x7f050010
			public const int default_underline_indicator_selected_color = 2131034128;
			
			// aapt resource value: 0x7f050000
			public const int vpi__background_holo_dark = 2131034112;
			
			// aapt resource value: 0x7f050001
			public const int vpi__background_holo_light = 2131034113;
			
			// aapt resource value: 0x7f050004
			public const int vpi__bright_foreground_disabled_holo_dark = 2131034116;
			
			// aapt resource value: 0x7f050005
			public const int vpi__bright_foreground_disabled_holo_light = 2131034117;
			
			// aapt resource value: 0x7f050002
			public const int vpi__bright_foreground_holo_dark = 2131034114;
			
			// aapt resource value: 0x7f050003
			public const int vpi__bright_foreground_holo_light = 2131034115;
			
			// aapt resource value: 0x7f050006
			public const int vpi__bright_foreground_inverse_holo_dark = 2131034118;
			
			// aapt resource value: 0x7f050007
			public const int vpi__bright_foreground_inverse_holo_light = 2131034119;
			
			// aapt resource value: 0x7f050011
			public const int vpi__dark_theme = 2131034129;
			
			// aapt resource value: 0x7f050012
			public const int vpi__light_theme = 2131034130;
			
			static Color() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Color() {
			}
		}
		
		public class Dimension {
			
			// aapt resource value: 0x7f080000
			public const int default_circle_indicator_radius = 2131230720;
			
			// aapt resource value: 0x7f080001
			public const int default_circle_indicator_stroke_width = 2131230721;
			
			// aapt resource value: 0x7f080003
			public const int default_line_indicator_gap_width = 2131230723;
			
			// aapt resource value: 0x7f080002
			public const int default_line_indicator_line_width = 2131230722;
			
			// aapt resource value: 0x7f080004
			public const int default_line_indicator_stroke_width = 2131230724;
			
			// aapt resource value: 0x7f080005
			public const int default_title_indicator_clip_padding = 2131230725;
			
			// aapt resource value: 0x7f080007
			public const int default_title_indicator_footer_indicator_height = 2131230727;
			
			// aapt resource value: 0x7f080008
			public const int default_title_indicator_footer_indicator_underline_padding = 2131230728;
			
			// aapt resource value: 0x7f080006
			public const int default_title_indicator_footer_line_height = 2131230726;
			
			// aapt resource value: 0x7f080009
			public const int default_title_indicator_footer_padding = 2131230729;
			
			// aapt resource value: 0x7f08000a
			public const int default_title_indicator_text_size = 2131230730;
			
			// aapt resource value: 0x7f08000b
			public const int default_title_indicator_title_padding = 2131230731;
			
			// aapt resource value: 0x7f08000c
			public const int default_title_indicator_top_padding = 2131230732;
			
			static Dimension() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Dimension() {
			}
		}
		
		public class Drawable {
			
			// aapt resource value: 0x7f020000
			public const int back_icon = 2130837504;
			
			// aapt resource value: 0x7f020001
			public const int can = 2130837505;
			
			// aapt resource value: 0x7f020002
			public const int Icon = 2130837506;
			
			// aapt resource value: 0x7f020003
			public const int loading_icon = 2130837507;
			
			// aapt resource value: 0x7f020004
			public const int menu_icon = 2130837508;
			
			// aapt resource value: 0x7f020005
			public const int vpi__tab_indicator = 2130837509;
			
			// aapt resource value: 0x7f020006
			public const int vpi__tab_selected_focused_holo = 2130837510;
			
			// aapt resource value: 0x7f020007
			public const int vpi__tab_selected_holo = 2130837511;
			
			// aapt resource value: 0x7f020008
			public const int vpi__tab_selected_pressed_holo = 2130837512;
			
			// aapt resource value: 0x7f020009
			public const int vpi__tab_unselected_focused_holo = 2130837513;
			
			// aapt resource value: 0x7f02000a
			public const int vpi__tab_unselected_holo = 2130837514;
			
			// aapt resource value: 0x7f02000b
			public const int vpi__tab_unselected_pressed_holo = 2130837515;
			
			static Drawable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Drawable() {
			}
		}
		
		public class Id {
			
			// aapt resource value: 0x7f0b0042
			public const int Authority = 2131427394;
			
			// aapt resource value: 0x7f0b0043
			public const int Birth = 2131427395;
			
			// aapt resource value: 0x7f0b0044
			public const int ChangeButton = 2131427396;
			
			// aapt resource value: 0x7f0b0040
			public const int Date = 2131427392;
			
			// aapt resource value: 0x7f0b0045
			public const int EditCanCode = 2131427397;
			
			// aapt resource value: 0x7f0b0046
			public const int Expire = 2131427398;
			
			// aapt resource value: 0x7f0b0047
			public const int FirstNameEng = 2131427399;
			
			// aapt resource value: 0x7f0b0048
			public const int FirstNameNative = 2131427400;
			
			// aapt resource value: 0x7f0b0049
			public const int Issue = 2131427401;
			
			// aapt resource value: 0x7f0b004a
			public const int LastMarriage = 2131427402;
			
			// aapt resource value: 0x7f0b004b
			public const int LastNameEng = 2131427403;
			
			// aapt resource value: 0x7f0b004c
			public const int LastNameNative = 2131427404;
			
			// aapt resource value: 0x7f0b004d
			public const int LastRegistrationPlace = 2131427405;
			
			// aapt resource value: 0x7f0b004e
			public const int MRZ = 2131427406;
			
			// aapt resource value: 0x7f0b004f
			public const int MidleName = 2131427407;
			
			// aapt resource value: 0x7f0b0050
			public const int PalaceOfBirth = 2131427408;
			
			// aapt resource value: 0x7f0b0051
			public const int PassportNumber = 2131427409;
			
			// aapt resource value: 0x7f0b0052
			public const int RegistryNumber = 2131427410;
			
			// aapt resource value: 0x7f0b003f
			public const int Value = 2131427391;
			
			// aapt resource value: 0x7f0b002e
			public const int aboutProgramButton = 2131427374;
			
			// aapt resource value: 0x7f0b003d
			public const int apduCommandEditText = 2131427389;
			
			// aapt resource value: 0x7f0b0018
			public const int authority = 2131427352;
			
			// aapt resource value: 0x7f0b0017
			public const int birth = 2131427351;
			
			// aapt resource value: 0x7f0b0003
			public const int bottom = 2131427331;
			
			// aapt resource value: 0x7f0b0032
			public const int button1 = 2131427378;
			
			// aapt resource value: 0x7f0b0033
			public const int button2 = 2131427379;
			
			// aapt resource value: 0x7f0b0034
			public const int button3 = 2131427380;
			
			// aapt resource value: 0x7f0b0006
			public const int canButton = 2131427334;
			
			// aapt resource value: 0x7f0b0036
			public const int canEditText = 2131427382;
			
			// aapt resource value: 0x7f0b0053
			public const int changePin1Button = 2131427411;
			
			// aapt resource value: 0x7f0b0054
			public const int changePin2Button = 2131427412;
			
			// aapt resource value: 0x7f0b0022
			public const int changePinPukButton = 2131427362;
			
			// aapt resource value: 0x7f0b0055
			public const int change_pin_puk_button = 2131427413;
			
			// aapt resource value: 0x7f0b001f
			public const int confirmPinText = 2131427359;
			
			// aapt resource value: 0x7f0b0021
			public const int confirmPukText = 2131427361;
			
			// aapt resource value: 0x7f0b0056
			public const int confirm_pin_text = 2131427414;
			
			// aapt resource value: 0x7f0b0057
			public const int confirm_puk_text = 2131427415;
			
			// aapt resource value: 0x7f0b000f
			public const int expire = 2131427343;
			
			// aapt resource value: 0x7f0b0014
			public const int firstName = 2131427348;
			
			// aapt resource value: 0x7f0b000b
			public const int firstNameEng = 2131427339;
			
			// aapt resource value: 0x7f0b0026
			public const int imgProfilePic = 2131427366;
			
			// aapt resource value: 0x7f0b0035
			public const int indicator = 2131427381;
			
			// aapt resource value: 0x7f0b000e
			public const int issue = 2131427342;
			
			// aapt resource value: 0x7f0b0015
			public const int lastName = 2131427349;
			
			// aapt resource value: 0x7f0b000c
			public const int lastNameEng = 2131427340;
			
			// aapt resource value: 0x7f0b0031
			public const int loadingIconImageView = 2131427377;
			
			// aapt resource value: 0x7f0b002f
			public const int loadingLayout = 2131427375;
			
			// aapt resource value: 0x7f0b0058
			public const int loadingLocon = 2131427416;
			
			// aapt resource value: 0x7f0b0030
			public const int loadingTextView = 2131427376;
			
			// aapt resource value: 0x7f0b0010
			public const int marriagesListView = 2131427344;
			
			// aapt resource value: 0x7f0b002a
			public const int menuChangePin1 = 2131427370;
			
			// aapt resource value: 0x7f0b002b
			public const int menuChangePin2 = 2131427371;
			
			// aapt resource value: 0x7f0b0024
			public const int menuIconImageView = 2131427364;
			
			// aapt resource value: 0x7f0b0028
			public const int menuLayout = 2131427368;
			
			// aapt resource value: 0x7f0b0029
			public const int menuReadButton = 2131427369;
			
			// aapt resource value: 0x7f0b002c
			public const int menuResetPin1 = 2131427372;
			
			// aapt resource value: 0x7f0b002d
			public const int menuResetPin2 = 2131427373;
			
			// aapt resource value: 0x7f0b0016
			public const int middleName = 2131427350;
			
			// aapt resource value: 0x7f0b001a
			public const int mrz = 2131427354;
			
			// aapt resource value: 0x7f0b0000
			public const int none = 2131427328;
			
			// aapt resource value: 0x7f0b0027
			public const int pager = 2131427367;
			
			// aapt resource value: 0x7f0b0011
			public const int palaceOfBirth = 2131427345;
			
			// aapt resource value: 0x7f0b0019
			public const int passportNumber = 2131427353;
			
			// aapt resource value: 0x7f0b0059
			public const int passport_info_first_name = 2131427417;
			
			// aapt resource value: 0x7f0b005a
			public const int passport_info_last_name = 2131427418;
			
			// aapt resource value: 0x7f0b005b
			public const int passport_info_photo = 2131427419;
			
			// aapt resource value: 0x7f0b005c
			public const int passport_info_sign = 2131427420;
			
			// aapt resource value: 0x7f0b001c
			public const int passwordEditText = 2131427356;
			
			// aapt resource value: 0x7f0b005d
			public const int password_text_edit = 2131427421;
			
			// aapt resource value: 0x7f0b0013
			public const int photo = 2131427347;
			
			// aapt resource value: 0x7f0b0007
			public const int pin1Button = 2131427335;
			
			// aapt resource value: 0x7f0b0009
			public const int pin2Button = 2131427337;
			
			// aapt resource value: 0x7f0b001e
			public const int pinText = 2131427358;
			
			// aapt resource value: 0x7f0b005e
			public const int pin_text = 2131427422;
			
			// aapt resource value: 0x7f0b0020
			public const int pukText = 2131427360;
			
			// aapt resource value: 0x7f0b005f
			public const int puk_text = 2131427423;
			
			// aapt resource value: 0x7f0b0060
			public const int readButton = 2131427424;
			
			// aapt resource value: 0x7f0b000d
			public const int registrationPlaces = 2131427341;
			
			// aapt resource value: 0x7f0b0012
			public const int registryNumber = 2131427346;
			
			// aapt resource value: 0x7f0b0061
			public const int resetPin1Button = 2131427425;
			
			// aapt resource value: 0x7f0b0062
			public const int resetPin2Button = 2131427426;
			
			// aapt resource value: 0x7f0b001d
			public const int scanButton = 2131427357;
			
			// aapt resource value: 0x7f0b003e
			public const int sendApduCommandButton = 2131427390;
			
			// aapt resource value: 0x7f0b0037
			public const int sendCommand1Button = 2131427383;
			
			// aapt resource value: 0x7f0b0038
			public const int sendCommand2Button = 2131427384;
			
			// aapt resource value: 0x7f0b0039
			public const int sendCommand3Button = 2131427385;
			
			// aapt resource value: 0x7f0b003a
			public const int sendCommand4Button = 2131427386;
			
			// aapt resource value: 0x7f0b003b
			public const int sendCommand5Button = 2131427387;
			
			// aapt resource value: 0x7f0b003c
			public const int sendCommand6Button = 2131427388;
			
			// aapt resource value: 0x7f0b001b
			public const int sign = 2131427355;
			
			// aapt resource value: 0x7f0b0063
			public const int start_scan_button = 2131427427;
			
			// aapt resource value: 0x7f0b0005
			public const int textView1 = 2131427333;
			
			// aapt resource value: 0x7f0b0008
			public const int textView2 = 2131427336;
			
			// aapt resource value: 0x7f0b000a
			public const int textView3 = 2131427338;
			
			// aapt resource value: 0x7f0b0023
			public const int titleBarLinearLayout = 2131427363;
			
			// aapt resource value: 0x7f0b0004
			public const int top = 2131427332;
			
			// aapt resource value: 0x7f0b0001
			public const int triangle = 2131427329;
			
			// aapt resource value: 0x7f0b0025
			public const int txtActionBarText = 2131427365;
			
			// aapt resource value: 0x7f0b0002
			public const int underline = 2131427330;
			
			// aapt resource value: 0x7f0b0064
			public const int viewPager = 2131427428;
			
			// aapt resource value: 0x7f0b0041
			public const int welcomeReadButton = 2131427393;
			
			static Id() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Id() {
			}
		}
		
		public class Integer {
			
			// aapt resource value: 0x7f070000
			public const int default_circle_indicator_orientation = 2131165184;
			
			// aapt resource value: 0x7f070001
			public const int default_title_indicator_footer_indicator_style = 2131165185;
			
			// aapt resource value: 0x7f070002
			public const int default_title_indicator_line_position = 2131165186;
			
			// aapt resource value: 0x7f070003
			public const int default_underline_indicator_fade_delay = 2131165187;
			
			// aapt resource value: 0x7f070004
			public const int default_underline_indicator_fade_length = 2131165188;
			
			static Integer() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Integer() {
			}
		}
		
		public class Layout {
			
			// aapt resource value: 0x7f030000
			public const int AccessTypes = 2130903040;
			
			// aapt resource value: 0x7f030001
			public const int AdvancedPassportInfo = 2130903041;
			
			// aapt resource value: 0x7f030002
			public const int BasePassportInfo = 2130903042;
			
			// aapt resource value: 0x7f030003
			public const int CanInput = 2130903043;
			
			// aapt resource value: 0x7f030004
			public const int ChangedPassportInfoFragment = 2130903044;
			
			// aapt resource value: 0x7f030005
			public const int ChangePin1Input = 2130903045;
			
			// aapt resource value: 0x7f030006
			public const int ChangePin2Input = 2130903046;
			
			// aapt resource value: 0x7f030007
			public const int ChangePinPuk1Input = 2130903047;
			
			// aapt resource value: 0x7f030008
			public const int ChangePinPuk2Input = 2130903048;
			
			// aapt resource value: 0x7f030017
			public const int Error = 2130903063;
			
			// aapt resource value: 0x7f030009
			public const int Main = 2130903049;
			
			// aapt resource value: 0x7f03000a
			public const int MainFragment = 2130903050;
			
			// aapt resource value: 0x7f03000b
			public const int Menu = 2130903051;
			
			// aapt resource value: 0x7f03000c
			public const int NfcError = 2130903052;
			
			// aapt resource value: 0x7f03000d
			public const int PassportInfo = 2130903053;
			
			// aapt resource value: 0x7f03000e
			public const int Pin1Input = 2130903054;
			
			// aapt resource value: 0x7f03000f
			public const int Pin2Input = 2130903055;
			
			// aapt resource value: 0x7f030010
			public const int ResetPin1Input = 2130903056;
			
			// aapt resource value: 0x7f030011
			public const int ResetPin2Input = 2130903057;
			
			// aapt resource value: 0x7f030012
			public const int Test = 2130903058;
			
			// aapt resource value: 0x7f030013
			public const int TestFragment = 2130903059;
			
			// aapt resource value: 0x7f030014
			public const int ValueDateListViewItem = 2130903060;
			
			// aapt resource value: 0x7f030015
			public const int Welcome = 2130903061;
			
			// aapt resource value: 0x7f030016
			public const int WelcomeFragment = 2130903062;
			
			// aapt resource value: 0x7f030018
			public const int activity_welcome = 2130903064;
			
			// aapt resource value: 0x7f030019
			public const int change_pin = 2130903065;
			
			// aapt resource value: 0x7f03001a
			public const int change_pin2 = 2130903066;
			
			// aapt resource value: 0x7f03001b
			public const int change_pin_puk_pin1 = 2130903067;
			
			// aapt resource value: 0x7f03001c
			public const int change_pin_puk_pin2 = 2130903068;
			
			// aapt resource value: 0x7f03001d
			public const int choice_access = 2130903069;
			
			// aapt resource value: 0x7f03001e
			public const int input_can = 2130903070;
			
			// aapt resource value: 0x7f03001f
			public const int input_pin_1 = 2130903071;
			
			// aapt resource value: 0x7f030020
			public const int input_pin_2 = 2130903072;
			
			// aapt resource value: 0x7f030021
			public const int input_puk = 2130903073;
			
			// aapt resource value: 0x7f030022
			public const int passport_changinginfo = 2130903074;
			
			// aapt resource value: 0x7f030023
			public const int passport_fullinfo = 2130903075;
			
			// aapt resource value: 0x7f030024
			public const int passport_info = 2130903076;
			
			// aapt resource value: 0x7f030025
			public const int passport_simpleinfo = 2130903077;
			
			// aapt resource value: 0x7f030026
			public const int reset_pin1 = 2130903078;
			
			// aapt resource value: 0x7f030027
			public const int reset_pin2 = 2130903079;
			
			static Layout() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Layout() {
			}
		}
		
		public class String {
			
			// aapt resource value: 0x7f0a0017
			public const int AboutProgram = 2131361815;
			
			// aapt resource value: 0x7f0a0014
			public const int AccessParams = 2131361812;
			
			// aapt resource value: 0x7f0a0015
			public const int AccessType = 2131361813;
			
			// aapt resource value: 0x7f0a002e
			public const int CanAccess = 2131361838;
			
			// aapt resource value: 0x7f0a0027
			public const int ChangeButtonText = 2131361831;
			
			// aapt resource value: 0x7f0a0010
			public const int ChangePin1 = 2131361808;
			
			// aapt resource value: 0x7f0a0011
			public const int ChangePin2 = 2131361809;
			
			// aapt resource value: 0x7f0a0023
			public const int ChangingPin1 = 2131361827;
			
			// aapt resource value: 0x7f0a0024
			public const int ChangingPin2 = 2131361828;
			
			// aapt resource value: 0x7f0a0025
			public const int ConfirmPin = 2131361829;
			
			// aapt resource value: 0x7f0a0026
			public const int ConfirmPuk = 2131361830;
			
			// aapt resource value: 0x7f0a002a
			public const int ExpiryText = 2131361834;
			
			// aapt resource value: 0x7f0a001a
			public const int InputCan = 2131361818;
			
			// aapt resource value: 0x7f0a001b
			public const int InputPin1 = 2131361819;
			
			// aapt resource value: 0x7f0a001c
			public const int InputPin2 = 2131361820;
			
			// aapt resource value: 0x7f0a001d
			public const int InputPuk1 = 2131361821;
			
			// aapt resource value: 0x7f0a001e
			public const int InputPuk2 = 2131361822;
			
			// aapt resource value: 0x7f0a0029
			public const int IssueText = 2131361833;
			
			// aapt resource value: 0x7f0a0033
			public const int LoadingText = 2131361843;
			
			// aapt resource value: 0x7f0a002b
			public const int MarriagesText = 2131361835;
			
			// aapt resource value: 0x7f0a000c
			public const int MrzText = 2131361804;
			
			// aapt resource value: 0x7f0a002c
			public const int PalaceOfBirthText = 2131361836;
			
			// aapt resource value: 0x7f0a002f
			public const int Pin1Access = 2131361839;
			
			// aapt resource value: 0x7f0a0030
			public const int Pin2Access = 2131361840;
			
			// aapt resource value: 0x7f0a0031
			public const int Puk1Access = 2131361841;
			
			// aapt resource value: 0x7f0a0032
			public const int Puk2Access = 2131361842;
			
			// aapt resource value: 0x7f0a0021
			public const int PukInfo = 2131361825;
			
			// aapt resource value: 0x7f0a0016
			public const int ReadDocument = 2131361814;
			
			// aapt resource value: 0x7f0a000d
			public const int ReadTitle = 2131361805;
			
			// aapt resource value: 0x7f0a0028
			public const int RegistrationPlacesText = 2131361832;
			
			// aapt resource value: 0x7f0a002d
			public const int RegistryNumberText = 2131361837;
			
			// aapt resource value: 0x7f0a0012
			public const int ResetPin1 = 2131361810;
			
			// aapt resource value: 0x7f0a0013
			public const int ResetPin2 = 2131361811;
			
			// aapt resource value: 0x7f0a000f
			public const int Service = 2131361807;
			
			// aapt resource value: 0x7f0a0018
			public const int UnlockPin1 = 2131361816;
			
			// aapt resource value: 0x7f0a001f
			public const int UnlockPin1ButtonText = 2131361823;
			
			// aapt resource value: 0x7f0a0019
			public const int UnlockPin2 = 2131361817;
			
			// aapt resource value: 0x7f0a0020
			public const int UnlockPin2ButtonText = 2131361824;
			
			// aapt resource value: 0x7f0a0034
			public const int aboutProgram = 2131361844;
			
			// aapt resource value: 0x7f0a0000
			public const int app_name = 2131361792;
			
			// aapt resource value: 0x7f0a000a
			public const int authorityText = 2131361802;
			
			// aapt resource value: 0x7f0a0009
			public const int birthText = 2131361801;
			
			// aapt resource value: 0x7f0a0007
			public const int firstNameEngText = 2131361799;
			
			// aapt resource value: 0x7f0a0004
			public const int firstNameText = 2131361796;
			
			// aapt resource value: 0x7f0a0008
			public const int lastNameEngText = 2131361800;
			
			// aapt resource value: 0x7f0a0005
			public const int lastNameText = 2131361797;
			
			// aapt resource value: 0x7f0a0006
			public const int middleNameText = 2131361798;
			
			// aapt resource value: 0x7f0a0022
			public const int nfcError = 2131361826;
			
			// aapt resource value: 0x7f0a000b
			public const int passportNumberText = 2131361803;
			
			// aapt resource value: 0x7f0a0002
			public const int photoText = 2131361794;
			
			// aapt resource value: 0x7f0a000e
			public const int pinInfo = 2131361806;
			
			// aapt resource value: 0x7f0a0001
			public const int scan = 2131361793;
			
			// aapt resource value: 0x7f0a0003
			public const int signText = 2131361795;
			
			// aapt resource value: 0x7f0a0035
			public const int welcomeText = 2131361845;
			
			static String() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private String() {
			}
		}
		
		public class Style {
			
			// aapt resource value: 0x7f090003
			public const int TextAppearance_TabPageIndicator = 2131296259;
			
			// aapt resource value: 0x7f090000
			public const int Theme_PageIndicatorDefaults = 2131296256;
			
			// aapt resource value: 0x7f090001
			public const int Widget = 2131296257;
			
			// aapt resource value: 0x7f090004
			public const int Widget_IconPageIndicator = 2131296260;
			
			// aapt resource value: 0x7f090002
			public const int Widget_TabPageIndicator = 2131296258;
			
			static Style() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Style() {
			}
		}
		
		public class Xml {
			
			// aapt resource value: 0x7f040000
			public const int nfc_tech_filter = 2130968576;
			
			static Xml() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Xml() {
			}
		}
		
		public class Styleable {
			
			public static int[] CirclePageIndicator = new int[] {
					16842948,
					16842964,
					2130771974,
					2130771976,
					2130771978,
					2130771979,
					2130771980,
					2130771981,
					2130771982};
			
			// aapt resource value: 1
			public const int CirclePageIndicator_android_background = 1;
			
			// aapt resource value: 0
			public const int CirclePageIndicator_android_orientation = 0;
			
			// aapt resource value: 2
			public const int CirclePageIndicator_centered = 2;
			
			// aapt resource value: 4
			public const int CirclePageIndicator_fillColor = 4;
			
			// aapt resource value: 5
			public const int CirclePageIndicator_pageColor = 5;
			
			// aapt resource value: 6
			public const int CirclePageIndicator_radius = 6;
			
			// aapt resource value: 7
			public const int CirclePageIndicator_snap = 7;
			
			// aapt resource value: 8
			public const int CirclePageIndicator_strokeColor = 8;
			
			// aapt resource value: 3
			public const int CirclePageIndicator_strokeWidth = 3;
			
			public static int[] LinePageIndicator = new int[] {
					16842964,
					2130771974,
					2130771975,
					2130771976,
					2130771977,
					2130771983,
					2130771984};
			
			// aapt resource value: 0
			public const int LinePageIndicator_android_background = 0;
			
			// aapt resource value: 1
			public const int LinePageIndicator_centered = 1;
			
			// aapt resource value: 6
			public const int LinePageIndicator_gapWidth = 6;
			
			// aapt resource value: 5
			public const int LinePageIndicator_lineWidth = 5;
			
			// aapt resource value: 2
			public const int LinePageIndicator_selectedColor = 2;
			
			// aapt resource value: 3
			public const int LinePageIndicator_strokeWidth = 3;
			
			// aapt resource value: 4
			public const int LinePageIndicator_unselectedColor = 4;
			
			public static int[] TitlePageIndicator = new int[] {
					16842901,
					16842904,
					16842964,
					2130771975,
					2130771985,
					2130771986,
					2130771987,
					2130771988,
					2130771989,
					2130771990,
					2130771991,
					2130771992,
					2130771993,
					2130771994,
					2130771995};
			
			// aapt resource value: 2
			public const int TitlePageIndicator_android_background = 2;
			
			// aapt resource value: 1
			public const int TitlePageIndicator_android_textColor = 1;
			
			// aapt resource value: 0
			public const int TitlePageIndicator_android_textSize = 0;
			
			// aapt resource value: 4
			public const int TitlePageIndicator_clipPadding = 4;
			
			// aapt resource value: 5
			public const int TitlePageIndicator_footerColor = 5;
			
			// aapt resource value: 8
			public const int TitlePageIndicator_footerIndicatorHeight = 8;
			
			// aapt resource value: 7
			public const int TitlePageIndicator_footerIndicatorStyle = 7;
			
			// aapt resource value: 9
			public const int TitlePageIndicator_footerIndicatorUnderlinePadding = 9;
			
			// aapt resource value: 6
			public const int TitlePageIndicator_footerLineHeight = 6;
			
			// aapt resource value: 10
			public const int TitlePageIndicator_footerPadding = 10;
			
			// aapt resource value: 11
			public const int TitlePageIndicator_linePosition = 11;
			
			// aapt resource value: 12
			public const int TitlePageIndicator_selectedBold = 12;
			
			// aapt resource value: 3
			public const int TitlePageIndicator_selectedColor = 3;
			
			// aapt resource value: 13
			public const int TitlePageIndicator_titlePadding = 13;
			
			// aapt resource value: 14
			public const int TitlePageIndicator_topPadding = 14;
			
			public static int[] UnderlinePageIndicator = new int[] {
					16842964,
					2130771975,
					2130771996,
					2130771997,
					2130771998};
			
			// aapt resource value: 0
			public const int UnderlinePageIndicator_android_background = 0;
			
			// aapt resource value: 3
			public const int UnderlinePageIndicator_fadeDelay = 3;
			
			// aapt resource value: 4
			public const int UnderlinePageIndicator_fadeLength = 4;
			
			// aapt resource value: 2
			public const int UnderlinePageIndicator_fades = 2;
			
			// aapt resource value: 1
			public const int UnderlinePageIndicator_selectedColor = 1;
			
			public static int[] ViewPagerIndicator = new int[] {
					2130771968,
					2130771969,
					2130771970,
					2130771971,
					2130771972,
					2130771973};
			
			// aapt resource value: 0
			public const int ViewPagerIndicator_vpiCirclePageIndicatorStyle = 0;
			
			// aapt resource value: 1
			public const int ViewPagerIndicator_vpiIconPageIndicatorStyle = 1;
			
			// aapt resource value: 2
			public const int ViewPagerIndicator_vpiLinePageIndicatorStyle = 2;
			
			// aapt resource value: 4
			public const int ViewPagerIndicator_vpiTabPageIndicatorStyle = 4;
			
			// aapt resource value: 3
			public const int ViewPagerIndicator_vpiTitlePageIndicatorStyle = 3;
			
			// aapt resource value: 5
			public const int ViewPagerIndicator_vpiUnderlinePageIndicatorStyle = 5;
			
			static Styleable() {
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}
			
			private Styleable() {
			}
		}
	}
}
#pragma warning restore 1591
