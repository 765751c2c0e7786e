// Stand-in for Plugin.InputKit's RadioButtonGroupView: a stack of radio buttons (and other views) of which one at a time is checked.
using Xamarin.Forms;

namespace Plugin.InputKit.Shared.Controls
{
    public class RadioButtonGroupView : StackLayout
    {
    }
}
