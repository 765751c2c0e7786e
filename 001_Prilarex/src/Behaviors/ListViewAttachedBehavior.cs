/*
 * Lets a list bind its row tap to a command instead of handling ItemTapped in code-behind. The
 * constructor subscribes once, and each tap hands the tapped item to ItemClickCommand.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace Prilarex.Behaviors
{
    /// <summary>
    /// A list that runs ItemClickCommand with the tapped row's item.
    /// </summary>
    public class ListViewAttachedBehavior : ListView
    {
        public static readonly BindableProperty ItemClickCommandProperty = BindableProperty.Create(nameof(ItemClickCommand), typeof(ICommand), typeof(ListViewAttachedBehavior));

        public ICommand ItemClickCommand
        {
            get => (ICommand)GetValue(ItemClickCommandProperty);
            set => SetValue(ItemClickCommandProperty, value);
        }

        public ListViewAttachedBehavior()
        {
            ItemTapped += (sender, e) =>
            {
                // A tap with no item, with no bound command, or with a command that refuses the
                // item does nothing.
                if (e.Item != null && ItemClickCommand != null && ItemClickCommand.CanExecute(e.Item))
                    ItemClickCommand.Execute(e.Item);
            };
        }
    }
}
