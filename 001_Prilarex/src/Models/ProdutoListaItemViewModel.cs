/*
 * Extends ProdutoListaCompras with a bindable command that runs SelectLista.
 */
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;

namespace Prilarex.Models
{
    public class ProdutoListaItemViewModel : ProductsList.ProdutoListaCompras
    {
        #region Commands
        public ICommand SelectListaCommand
        {
            get
            {
                // A new RelayCommand is built each time this property is read.
                return new RelayCommand(SelectLista);
            }
        }

        async void SelectLista()
        {
        }

        #endregion
    }
}
