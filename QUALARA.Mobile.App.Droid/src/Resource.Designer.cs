#pragma warning disable 1591

namespace QUALARA.Mobile.App.Droid
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.1.0.5")]
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}

		public partial class Drawable
		{
			// aapt resource value: 0x7f080000
			public const int ic_stat_fennozo = 2131230720;

			private Drawable() { }
		}
	}
}
#pragma warning restore 1591
