#pragma warning disable 1591

namespace Mobile.Droid
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.0.99")]
	public partial class Resource
	{
		public partial class Drawable
		{
			// aapt resource value: 0x7f020000
			public const int small_noti_icon = 2130837504;

			private Drawable()
			{
			}
		}
		public partial class Layout
		{
			// aapt resource value: 0x7f030000
			public const int Tabbar = 2130903040;

			// aapt resource value: 0x7f030001
			public const int Toolbar = 2130903041;

			private Layout()
			{
			}
		}
		public partial class Style
		{
			// aapt resource value: 0x7f040000
			public const int MainTheme = 2130968576;

			private Style()
			{
			}
		}
		public partial class Styleable
		{
			private Styleable()
			{
			}
		}
		public partial class Xml
		{
			// aapt resource value: 0x7f120000
			public const int image_share_filepaths = 2131886080;

			// aapt resource value: 0x7f120001
			public const int standalone_badge = 2131886081;

			// aapt resource value: 0x7f120002
			public const int standalone_badge_gravity_bottom_end = 2131886082;

			// aapt resource value: 0x7f120003
			public const int standalone_badge_gravity_bottom_start = 2131886083;

			// aapt resource value: 0x7f120004
			public const int standalone_badge_gravity_top_start = 2131886084;

			// aapt resource value: 0x7f120005
			public const int standalone_badge_offset = 2131886085;

			// aapt resource value: 0x7f120006
			public const int xamarin_essentials_fileprovider_file_paths = 2131886086;
			
			static Xml()
			{
				Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Xml()
			{
			}
		}
	}
}
#pragma warning restore 1591
