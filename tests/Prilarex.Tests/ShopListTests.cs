using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using AndroidHost;
using Newtonsoft.Json.Linq;
using Prilarex.Bootstrap;
using Prilarex.Contracts.Services.General;
using Prilarex.Sqlite.Models;
using Prilarex.Sqlite.ShopListRepository;
using Prilarex.ViewModels;
using Prilarex.ViewModels.Delivery;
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
        const string Feijao = "7890000000023", Banana = "7890000000061", Arroz = "7890000000016";

        /// <summary>A new customer, registered on a new data folder holding the given local list.</summary>
        static Phone Registered(out string folder, out string customer, params ListShop[] list)
        {
            folder = Device.NewDataFolder();
            var repository = new ShopRepository(Path.Combine(folder, "listacompras.db3"));
            foreach (var item in list)
                repository.AddNewProductAsync(item).Wait();
            var phone = Device.StartRegistered(out _, folder);
            customer = (string)JObject.Parse(File.ReadAllText(Path.Combine(folder, "settings.json")))["IdCripCad"];
            return phone;
        }

        static Phone Registered(params ListShop[] list) => Registered(out _, out _, list);

        static ListShop Item(string name, string quantity, string code = null) =>
            new ListShop { Name = name, Quantity = quantity, CodeNumber = code, Imagem_check = "checkboxvazioverde.svg", ProductImage = "nophotoproduto.png" };

        /// <summary>Opens the list (or the cart) and returns the screen.</summary>
        static string Open(Phone phone, bool cart = false)
        {
            UiThread.Main.Post(() =>
            {
                var navigation = AppContainer.Resolve<INavigationService>();
                if (cart) navigation.NavigateToAsync<ShoppingCartViewModel>();
                else navigation.NavigateToAsync<ShopListViewModel>();
            });
            return phone.Send("");
        }

        /// <summary>Posts to the back end as the customer, as the offer screens' adds do.</summary>
        static string Post(string customer, string endpoint, params (string Key, string Value)[] fields)
        {
            var form = new List<KeyValuePair<string, string>> { new("id_cript", customer) };
            foreach (var field in fields) form.Add(new(field.Key, field.Value));
            using var client = new HttpClient();
            return client.PostAsync(Environment.GetEnvironmentVariable("PRILAREX_URL") + endpoint, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>A new customer with the given products in the cart, on the cart screen.</summary>
        static Phone Cart(out string screen, out string customer, params (string Code, string Quantity)[] products)
        {
            var phone = Registered(out _, out customer);
            foreach (var product in products)
                Post(customer, "adiciona_lista_de_compras", ("codigo", product.Code), ("quantidade", product.Quantity));
            screen = Open(phone, true);
            return phone;
        }

        [Fact]
        public void PopupAddsAnItemThatSurvivesARestart()
        {
            var phone = Registered(out var folder, out _);
            Assert.Contains("A lista esta Vazia", Open(phone));
            phone.Send("tap Adicionar Itens na lista");
            phone.Send("type Digite o nome do Produto Leite");
            phone.Send("tap arrow_right.png");
            var screen = phone.Send("tap Adicionar");
            phone.Stop();
            Assert.DoesNotContain("== popup ==", screen);
            Assert.Contains("checkboxvazioverde.svg | Leite | [up_arrow.png] | 2", screen);

            phone = Device.Start(out _, folder);
            screen = Open(phone);
            phone.Stop();
            Assert.Contains("1 produtos na sua lista", screen);
            Assert.Contains("Leite | [up_arrow.png] | 2", screen);
        }

        [Fact]
        public void PopupKeepsAtLeastOneAndAddsNothingWithoutAName()
        {
            var phone = Registered();
            Open(phone);
            phone.Send("tap +");
            var screen = phone.Send("tap arrow_left.png");
            Assert.Contains("[arrow_left.png] 1 [arrow_right.png]", screen);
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
            Open(phone);
            Assert.Contains("checkboxcheioverde.svg | Leite", phone.Send("tap checkboxvazioverde.svg"));
            Assert.Contains("| 2 |", phone.Send("tap up_arrow.png"));
            Assert.Contains("| 1 |", phone.Send("tap arrow_down.png"));
            Assert.Contains("Leite | [up_arrow.png] | 1 |", phone.Send("tap arrow_down.png"));
            phone.Stop();

            phone = Device.Start(out _, folder);
            var screen = Open(phone);
            phone.Stop();
            Assert.Contains("checkboxcheioverde.svg | Leite | [up_arrow.png] | 1 |", screen);
        }

        [Fact]
        public void ListRemovesOneAndClearsAllAfterTheirConfirms()
        {
            var phone = Registered(Item("Leite", "1"), Item("Pao", "2"));
            Open(phone);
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

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void ListSendsItselfToTheCartOnlyOnline(bool offline)
        {
            var phone = Registered(out _, out var customer, Item("Feijão", "3", Feijao));
            Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", offline ? "1" : null);
            try
            {
                Assert.Contains("Feijão | [up_arrow.png] | 3 |", Open(phone));
                phone.Stop();
            }
            finally
            {
                Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", null);
            }
            var cart = Post(customer, "retorna_lista_de_compras");
            if (offline) Assert.Contains("\"mensagem\":\"false\"", cart);
            else Assert.Contains("\"codigo\":\"" + Feijao + "\",\"nome\":\"Feijão Carioca 1kg\",", cart);
        }

        [Fact]
        public void CartShowsItsRowsAndTotalsOrTheEmptyMessage()
        {
            var phone = Cart(out var screen, out _);
            phone.Stop();
            Assert.Contains("Seu carrinho está vazio.", screen);
            Assert.DoesNotContain("[Realizar Pedido]", screen);

            phone = Cart(out screen, out _, (Arroz, "2"), (Banana, "0.5"));
            phone.Stop();
            Assert.Contains("Produtos na lista 2", screen);
            Assert.Contains("Total dos produtos R$ 48,30", screen);
            Assert.Contains("Arroz Branco Tipo 1 5kg | R$ 22,90", screen);
            Assert.Contains("[up_arrow.png] | 2 | [arrow_down.png]", screen);
            Assert.Contains("[: 500] | g |", screen);
        }

        [Fact]
        public void CartChangesTheQuantityDownToOne()
        {
            var phone = Cart(out _, out _, (Arroz, "1"));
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
            var phone = Cart(out _, out var customer, (Banana, "0.5"));
            Assert.Contains("Total dos produtos R$ 3,74", phone.Send("type entryPeso 750"));
            Assert.Contains("\"quantidade\":0.75,", Post(customer, "retorna_lista_de_compras"));
            var screen = phone.Send("type entryPeso ");
            Assert.Contains("Você deve inserir o Peso.", screen);
            while (screen.Contains("== dialog =="))
                screen = phone.Send("OK");
            phone.Stop();
        }

        [Fact]
        public void CartRemovesOneAndClearsAfterTheirConfirms()
        {
            var phone = Cart(out _, out _, (Arroz, "1"), (Feijao, "1"));
            phone.Send("tap Excluir");
            var screen = phone.Send("accept");
            Assert.DoesNotContain("Arroz", screen);
            Assert.Contains("Feijão Carioca 1kg", screen);
            phone.Send("tap delete.svg");
            screen = phone.Send("accept");
            phone.Stop();
            Assert.Contains("Seu carrinho está vazio.", screen);
        }
    }
}
