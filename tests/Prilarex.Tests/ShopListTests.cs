/*
 * Exercises the local shopping list kept in listacompras.db3 and the customer's cart held by the
 * back end. Each test runs on a newly registered customer with its own data folder. Registered
 * seeds the list database before the app starts, so a test begins with known rows, and returns
 * once the home offers show. Restarts on the same folder check that list changes persist. Tests
 * that reach into the running app post their work to the UI thread, then send an empty line and
 * assert on the screen it returns.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using AndroidHost;
using Prilarex.Sqlite.Models;
using Prilarex.Sqlite.ShopListRepository;
using Prilarex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Prilarex.Tests
{
    /// <summary>
    /// The local shopping list with its popup, and the customer's cart on the back end, each test
    /// for a new customer.
    /// </summary>
    public class ShopListTests
    {
        /// <summary>
        /// Product code of the beans; this code ties a local list row to a back end product when
        /// the list reaches the cart.
        /// </summary>
        const string Feijao = "7890000000023";

        /// <summary>A new customer, registered on a new data folder holding the given local list, on the home.</summary>
        static Phone Registered(out string folder, out string customer, params ListShop[] list)
        {
            folder = Device.NewDataFolder();
            // Rows are written straight into the folder's database before the phone starts, and
            // Wait blocks on each add so all rows exist when the app opens.
            var repository = new ShopRepository(Path.Combine(folder, "listacompras.db3"));
            foreach (var item in list)
                repository.AddNewProductAsync(item).Wait();
            var phone = Device.StartRegistered(out var screen, folder);
            // Returns only after the home shows its offers, so the first tap lands on a loaded
            // page.
            Device.WaitFor(phone, screen, "Arroz Branco");
            customer = Device.Customer(folder);
            return phone;
        }

        static Phone Registered(params ListShop[] list) => Registered(out _, out _, list);

        /// <summary>
        /// New rows start unchecked with the placeholder product image, the same images the list
        /// shows for rows added in the app.
        /// </summary>
        static ListShop Item(string name, string quantity, string code = null) =>
            new ListShop { Name = name, Quantity = quantity, CodeNumber = code, Imagem_check = "checkboxvazioverde.svg", ProductImage = "nophotoproduto.png" };

        /// <summary>Opens the shopping list from the menu.</summary>
        static string OpenList(Phone phone)
        {
            phone.Send("tap menu");
            return phone.Send("tap Lista de Compras");
        }

        /// <summary>A new customer who adds from the home the rice (first offer) and the bananas
        /// (found by the search), then opens the cart from the toolbar.</summary>
        static Phone Cart(out string screen, bool rice, bool bananas)
        {
            var phone = Registered();
            // The first add button on the home belongs to the rice, the first offer.
            if (rice) phone.Send("tap Adicionar na lista");
            if (bananas)
            {
                // After this search, the bananas' add button is the first one on screen.
                phone.Send("type Buscar produtos banana");
                phone.Send("tap Adicionar na lista");
            }
            // The cart is opened from the home toolbar.
            screen = phone.Send("tap Lista de Compras");
            return phone;
        }

        [Fact]
        public void PopupAddsAnItemThatSurvivesARestart()
        {
            var phone = Registered(out var folder, out _);
            Assert.Contains("A lista esta Vazia", OpenList(phone));
            phone.Send("tap Adicionar Itens na lista");
            phone.Send("type Digite o nome do Produto Leite");
            // The right arrow raises the popup quantity from 1 to 2, and Adicionar closes the
            // popup with the row added at 2.
            phone.Send("tap arrow_right.png");
            var screen = phone.Send("tap Adicionar");
            phone.Stop();
            Assert.DoesNotContain("== popup ==", screen);
            Assert.Contains("checkboxvazioverde.svg | Leite | [up_arrow.png] | 2", screen);

            // Restarting on the same folder shows the row was stored.
            phone = Device.Start(out _, folder);
            screen = OpenList(phone);
            phone.Stop();
            Assert.Contains("1 produtos na sua lista", screen);
            Assert.Contains("Leite | [up_arrow.png] | 2", screen);
        }

        [Fact]
        public void PopupKeepsAtLeastOneAndAddsNothingWithoutAName()
        {
            var phone = Registered();
            OpenList(phone);
            phone.Send("tap +");
            // The left arrow at 1 keeps the quantity at 1.
            var screen = phone.Send("tap arrow_left.png");
            Assert.Contains("[arrow_left.png] 1 [arrow_right.png]", screen);
            // Adding without a name leaves the popup open; cancelling then closes it with nothing
            // added.
            screen = phone.Send("tap Adicionar");
            Assert.Contains("== popup ==", screen);
            screen = phone.Send("tap Cancelar");
            phone.Stop();
            Assert.DoesNotContain("== popup ==", screen);
            Assert.Contains("A lista esta Vazia", screen);
        }

        [Fact]
        public void ListMarksAnItemAndChangesItsQuantityDownToOne()
        {
            var phone = Registered(out var folder, out _, Item("Leite", "1"));
            OpenList(phone);
            // Tapping the empty checkbox marks the row.
            Assert.Contains("checkboxcheioverde.svg | Leite", phone.Send("tap checkboxvazioverde.svg"));
            // Up takes the quantity from 1 to 2 and down from 2 to 1; a second down stays at 1.
            Assert.Contains("| 2 |", phone.Send("tap up_arrow.png"));
            Assert.Contains("| 1 |", phone.Send("tap arrow_down.png"));
            Assert.Contains("Leite | [up_arrow.png] | 1 |", phone.Send("tap arrow_down.png"));
            phone.Stop();

            phone = Device.Start(out _, folder);
            var screen = OpenList(phone);
            phone.Stop();
            // The mark and the quantity of 1 survive a restart.
            Assert.Contains("checkboxcheioverde.svg | Leite | [up_arrow.png] | 1 |", screen);
        }

        [Fact]
        public void ListRemovesOneAndClearsAllAfterTheirConfirms()
        {
            var phone = Registered(Item("Leite", "1"), Item("Pao", "2"));
            OpenList(phone);
            // The row's Excluir removes one row after its confirm; delete.svg clears the whole
            // list, and cancelling that confirm keeps the remaining row.
            phone.Send("tap Excluir");
            var screen = phone.Send("accept");
            Assert.DoesNotContain("Leite", screen);
            phone.Send("tap delete.svg");
            Assert.Contains("Pao", phone.Send("cancel"));
            phone.Send("tap delete.svg");
            screen = phone.Send("accept");
            phone.Stop();
            Assert.Contains("0 produtos na sua lista", screen);
            Assert.Contains("A lista esta Vazia", screen);
        }

        [Fact]
        public void ListRefreshedWhileItLoadsShowsEachItemOnce()
        {
            var phone = Registered(Item("Leite", "1"), Item("Pao", "2"));
            OpenList(phone);
            // Both refreshes run back to back on the UI thread, so the second starts while the
            // first is still loading; each row must still appear exactly once.
            UiThread.Main.Post(() =>
            {
                // The cast chain reaches the list's view model through the main page layout and
                // throws if that layout differs.
                var list = (ShopListViewModel)((NavigationPage)((MasterDetailPage)Application.Current.MainPage).Detail).CurrentPage.BindingContext;
                list.RefreshCommand.Execute(null);
                list.RefreshCommand.Execute(null);
            });
            var screen = phone.Send("");
            phone.Stop();
            Assert.Single(Regex.Matches(screen, @"\| Leite \|"));
            Assert.Single(Regex.Matches(screen, @"\| Pao \|"));
        }

        [Fact]
        public void ListEmptiedElsewhereShowsNoRowsOnTheRefreshMessage()
        {
            var phone = Registered(out var folder, out _, Item("Leite", "1"));
            Assert.Contains("| Leite |", OpenList(phone));
            // Empties the database behind the app's back, then sends the app's RefreshLista
            // message on the UI thread; the screen must drop the row.
            new ShopRepository(Path.Combine(folder, "listacompras.db3")).DeleteAllListaAsync().Wait();
            UiThread.Main.Post(() => MessagingCenter.Send<object>(this, "RefreshLista"));
            var screen = phone.Send("");
            phone.Stop();
            Assert.Contains("A lista esta Vazia", screen);
            Assert.DoesNotContain("Leite", screen);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ListSendsItselfToTheCartOnlyOnline(bool offline)
        {
            var phone = Registered(out _, out var customer, Item("Feijão", "3", Feijao));
            // In the online case the null value leaves PRILAREX_OFFLINE unset.
            Device.With("PRILAREX_OFFLINE", offline ? "1" : null, () =>
            {
                Assert.Contains("Feijão | [up_arrow.png] | 3 |", OpenList(phone));
                phone.Stop();
            });
            // Afterwards the back end's cart holds the beans when the list was opened online, and
            // reports "mensagem" false when it was opened offline.
            var cart = Device.PostText("retorna_lista_de_compras", ("id_cript", customer));
            if (offline) Assert.Contains("\"mensagem\":\"false\"", cart);
            else Assert.Contains("\"codigo\":\"" + Feijao + "\",\"nome\":\"Feijão Carioca 1kg\",", cart);
        }

        [Fact]
        public void CartShowsItsRowsAndTotalsOrTheEmptyMessage()
        {
            // The rice at R$ 22,90 plus the bananas at their default 1000 g for R$ 4,99 make R$
            // 27,89 for 2 products.
            var phone = Cart(out var empty, false, false);
            phone.Stop();
            phone = Cart(out var screen, true, true);
            phone.Stop();
            Assert.Contains("Seu carrinho está vazio.", empty);
            Assert.DoesNotContain("[Realizar Pedido]", empty);
            Assert.Contains("Produtos na lista 2", screen);
            Assert.Contains("Total dos produtos R$ 27,89", screen);
            Assert.Contains("Arroz Branco Tipo 1 5kg | R$ 22,90", screen);
            Assert.Contains("[up_arrow.png] | 1 | [arrow_down.png]", screen);
            Assert.Contains("[: 1000] | g |", screen);
        }

        [Fact]
        public void CartChangesTheQuantityDownToOne()
        {
            var phone = Cart(out _, true, false);
            // One rice at R$ 22,90 raised to 2 makes R$ 45,80; down returns the total to R$ 22,90,
            // and another down stays at quantity 1.
            var screen = phone.Send("tap up_arrow.png");
            Assert.Contains("Total dos produtos R$ 45,80", screen);
            Assert.Contains("| 2 |", screen);
            Assert.Contains("Total dos produtos R$ 22,90", phone.Send("tap arrow_down.png"));
            screen = phone.Send("tap arrow_down.png");
            phone.Stop();
            Assert.Contains("Total dos produtos R$ 22,90", screen);
            Assert.Contains("| 1 |", screen);
        }

        [Fact]
        public void CartSendsAKgItemsWeightInKgAndAsksForAMissingOne()
        {
            var phone = Cart(out _, false, true);
            // 750 g of bananas at R$ 4,99 per kg is 0,75 × 4,99 = 3,7425, shown as R$ 3,74.
            Assert.Contains("Total dos produtos R$ 3,74", phone.Send("type entryPeso 750"));
            var screen = phone.Send("type entryPeso ");
            Assert.Contains("Você deve inserir o Peso.", screen);
            // Dismisses every dialog that follows the empty weight before stopping.
            while (screen.Contains("== dialog =="))
                screen = phone.Send("OK");
            phone.Stop();
        }

        [Fact]
        public void CartRemovesOneAndClearsAfterTheirConfirms()
        {
            var phone = Cart(out _, true, true);
            // Excluir on a row removes the rice after its confirm; delete.svg then clears the
            // rest.
            phone.Send("tap Excluir");
            var screen = phone.Send("accept");
            Assert.DoesNotContain("Arroz", screen);
            Assert.Contains("Banana Prata", screen);
            phone.Send("tap delete.svg");
            screen = phone.Send("accept");
            phone.Stop();
            Assert.Contains("Seu carrinho está vazio.", screen);
        }
    }
}
