#pragma warning disable 1591

namespace QUALARA.Mobile.App.Droid
{
	/// <summary>
	///  This is a merge of all Resource.Designer.cs files needed to compile. Eventually, this will be changed to
	/// access data directly via IResourceProvider
	/// </summary>
	public partial class Resource
	{
		public partial class Style
		{
			static Style()
			{
				global::Android.Runtime.ResourceIdManager.UpdateIdValues();
			}

			private Style() { }
		}

	}
}
#pragma warning restore 1591
