using System;
using System.IO;
using System.Net.Http;
using AndroidHost;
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
    /// The local shopping list with its popup, and the customer's cart on the back end, for the
    /// demo customer.
    /// </summary>
    public class ShopListTests
    {
        const string Customer = "7d1f0a2b9c4e4e4f8a51c3b2d6e8f901";
        const string Feijao = "7890000000023", Banana = "7890000000061", Arroz = "7890000000016";

        /// <summary>A data folder of the registered demo customer, with the given local list.</summary>
        static string Registered(params ListShop[] list)
        {
            var folder = Device.NewDataFolder();
            const string type = "System.String, System.Private.CoreLib";
            File.WriteAllText(Path.Combine(folder, "PropertyStore.json"),
                $"{{\"idcript\":{{\"type\":\"{type}\",\"value\":\"{Customer}\"}},\"Selecionadomarket\":{{\"type\":\"{type}\",\"value\":\"Selecionado\"}}}}");
            File.WriteAllText(Path.Combine(folder, "settings.json"), $"{{\"IdCripCad\":\"{Customer}\"}}");
            var repository = new ShopRepository(Path.Combine(folder, "listacompras.db3"));
            foreach (var item in list)
                repository.AddNewProductAsync(item).Wait();
            return folder;
        }

        static ListShop Item(string name, string quantity, string code = null) =>
            new ListShop { Name = name, Quantity = quantity, CodeNumber = code, Imagem_check = "checkboxvazioverde.svg", ProductImage = "nophotoproduto.png" };

        /// <summary>Starts the app on the folder and opens the list (or the cart) on it.</summary>
        static Phone Open(bool cart, out string screen, string folder)
        {
            var phone = Device.Start(out screen, folder);
            UiThread.Main.Post(() =>
            {
                var navigation = AppContainer.Resolve<INavigationService>();
                if (cart) navigation.NavigateToAsync<ShoppingCartViewModel>();
                else navigation.NavigateToAsync<ShopListViewModel>();
            });
            screen = phone.Send("");
            return phone;
        }

        /// <summary>Posts to the back end as the demo customer, as the offer screens' adds do.</summary>
        static string Post(string endpoint, params (string Key, string Value)[] fields)
        {
            var form = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, string>> { new("id_cript", Customer) };
            foreach (var field in fields) form.Add(new(field.Key, field.Value));
            using var client = new HttpClient();
            return client.PostAsync(Environment.GetEnvironmentVariable("PRILAREX_URL") + endpoint, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result;
        }

        /// <summary>Empties the demo customer's cart and puts the given products in it.</summary>
        static void Cart(params (string Code, string Quantity)[] products)
        {
            Post("limpa_toda_lista_de_compras");
            foreach (var product in products)
                Post("adiciona_lista_de_compras", ("codigo", product.Code), ("quantidade", product.Quantity));
        }

        [Fact]
        public void PopupAddsAnItemThatSurvivesARestart()
        {
            var folder = Registered();
            var phone = Open(false, out var screen, folder);
            Assert.Contains("A lista esta Vazia", screen);
            phone.Send("tap Adicionar Itens na lista");
            phone.Send("type Digite o nome do Produto Leite");
            phone.Send("tap arrow_right.png");
            screen = phone.Send("tap Adicionar");
            phone.Stop();
            Assert.DoesNotContain("== popup ==", screen);
            Assert.Contains("checkboxvazioverde.svg | Leite | [up_arrow.png] | 2", screen);

            phone = Open(false, out screen, folder);
            phone.Stop();
            Assert.Contains("1 produtos na sua lista", screen);
            Assert.Contains("Leite", screen);
        }

        [Fact]
        public void PopupKeepsAtLeastOneAndAddsNothingWithoutAName()
        {
            var phone = Open(false, out _, Registered());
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
            var folder = Registered(Item("Leite", "1"));
            var phone = Open(false, out _, folder);
            var screen = phone.Send("tap checkboxvazioverde.svg");
            Assert.Contains("checkboxcheioverde.svg | Leite", screen);
            Assert.Contains("| 2 |", phone.Send("tap up_arrow.png"));
            Assert.Contains("| 1 |", phone.Send("tap arrow_down.png"));
            screen = phone.Send("tap arrow_down.png");
            phone.Stop();
            Assert.Contains("Leite | [up_arrow.png] | 1 |", screen);

            phone = Open(false, out screen, folder);
            phone.Stop();
            Assert.Contains("checkboxcheioverde.svg | Leite | [up_arrow.png] | 1 |", screen);
        }

        [Fact]
        public void ListRemovesOneAndClearsAllAfterTheirConfirms()
        {
            var phone = Open(false, out _, Registered(Item("Leite", "1"), Item("Pao", "2")));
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
            Cart();
            Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", offline ? "1" : null);
            try
            {
                var phone = Open(false, out var screen, Registered(Item("Feijão", "3", Feijao)));
                phone.Stop();
                Assert.Contains("Feijão | [up_arrow.png] | 3 |", screen);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", null);
            }
            var cart = Post("retorna_lista_de_compras");
            if (offline) Assert.Contains("\"mensagem\":\"false\"", cart);
            else Assert.Contains("\"codigo\":\"" + Feijao + "\",\"nome\":\"Feijão Carioca 1kg\",", cart);
        }

        [Fact]
        public void CartShowsItsRowsAndTotalsOrTheEmptyMessage()
        {
            Cart();
            var phone = Open(true, out var screen, Registered());
            phone.Stop();
            Assert.Contains("Seu carrinho está vazio.", screen);
            Assert.DoesNotContain("[Realizar Pedido]", screen);

            Cart((Arroz, "2"), (Banana, "0.5"));
            phone = Open(true, out screen, Registered());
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
            Cart((Arroz, "1"));
            var phone = Open(true, out _, Registered());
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
            Cart((Banana, "0.5"));
            var phone = Open(true, out _, Registered());
            var screen = phone.Send("type entryPeso 750");
            Assert.Contains("Total dos produtos R$ 3,74", screen);
            Assert.Contains("\"quantidade\":0.75,", Post("retorna_lista_de_compras"));
            screen = phone.Send("type entryPeso ");
            Assert.Contains("Você deve inserir o Peso.", screen);
            while (screen.Contains("== dialog =="))
                screen = phone.Send("OK");
            phone.Stop();
        }

        [Fact]
        public void CartRemovesOneAndClearsAfterTheirConfirms()
        {
            Cart((Arroz, "1"), (Feijao, "1"));
            var phone = Open(true, out _, Registered());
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
