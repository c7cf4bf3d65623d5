/*
 * Code-behind for a XAML resource dictionary; its constructor loads the markup-defined resources.
 */
namespace QUALARA.Mobile.App.Resources.Styles;     

public partial class MainTheme : ResourceDictionary
{
    public MainTheme()
	{
		InitializeComponent();
	}
} 
