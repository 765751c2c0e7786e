/*
 * Opens the flyers, the product search, the offers of the day and the offers for the customer from
 * the menu of a newly registered customer. Each test checks the screens plus the toasts and shares
 * written to the console. The console is redirected for the whole test instance, and Printed
 * returns and clears what was written since its last call, so calling it just before a tap
 * isolates that tap's output. Open either registers a new customer or, with registered set,
 * restarts an existing data folder, then taps the menu entry.
 */
using System;
using System.IO;
using AndroidHost;
using Xunit;

namespace Prilarex.Tests
{
    /// <summary>
    /// Flyers and a flyer's products, the product search, the offers of the day and the offers for
    /// the customer, opened from the menu of a newly registered customer.
    /// </summary>
    public class OffersTests : IDisposable
    {
        /// <summary>
        /// Collects everything written while this instance runs; xUnit builds a new instance per
        /// test, so captures do not carry over between tests.
        /// </summary>
        readonly StringWriter console = new StringWriter();
        readonly TextWriter standardOut = Console.Out;

        public OffersTests() => Console.SetOut(console);

        /// <summary>
        /// Puts the real console back, since Console.Out is process-wide.
        /// </summary>
        public void Dispose() => Console.SetOut(standardOut);

        /// <summary>What the device printed (toasts, shares) since the last call.</summary>
        string Printed()
        {
            var printed = console.ToString();
            // Clearing the builder makes the next call return only newer output.
            console.GetStringBuilder().Clear();
            return printed;
        }

        /// <summary>Registers a new customer (or restarts the given registered data folder) and opens the menu entry.</summary>
        static Phone Open(string entry, string expected, out string screen, string data = null, bool registered = false)
        {
            // The flag means the folder is already registered, so it is restarted with
            // Device.Start; otherwise StartRegistered registers a new customer, into data when
            // given.
            var phone = registered ? Device.Start(out screen, data) : Device.StartRegistered(out screen, data);
            phone.Send("tap menu");
            // The entry's screen and the expected text are handed to Device.WaitFor, and its
            // result becomes the returned screen.
            screen = Device.WaitFor(phone, phone.Send("tap " + entry), expected);
            return phone;
        }


        [Fact]
        public void FlyersOpenAFlyersProducts()
        {
            var phone = Open("Encartes", "Encarte da Semana", out var screen);
            var products = phone.Send("tap Festival da Padaria");
            // The flyer's first product is added, then the list, menu and home are visited, so the
            // cart opened from the home toolbar must show the bread at its sale price.
            phone.Send("tap Adicionar na lista");
            phone.Send("tap menu");
            phone.Send("tap Lista de Compras");
            phone.Send("tap menu");
            Device.WaitFor(phone, phone.Send("tap Página Inicial"), "Arroz Branco");
            var cart = phone.Send("tap Lista de Compras");
            phone.Stop();
            Assert.Contains("- semana.jpg | Encarte da Semana | Ofertas de mercearia, bebidas e hortifruti", screen);
            Assert.Contains("- carregando.png | Encarte de Natal", screen);
            // Replace drops carriage returns so the multi-line expectation matches whatever line
            // ending the screen uses.
            Assert.Contains("== Festival da Padaria ==\ntoolbar: [menu] [Lista de Compras]\nfidelidade.jpg", products.Replace("\r", ""));
            Assert.Contains("- Pão Francês | De: R$ 16,90 | Por: R$ 13,90 | Preço por quilo", products);
            Assert.Contains("- Leite Integral 1L", products);
            Assert.Contains("| Pão Francês | R$ 13,90 |", cart);
        }

        [Fact]
        public void FlyerProductsLikeShareAndAdd()
        {
            var phone = Open("Encartes", "Festival da Padaria", out _);
            phone.Send("tap Festival da Padaria");
            // Discards the start-up and navigation output so liked holds only the heart tap's
            // toast.
            Printed();
            phone.Send("tap heartunliked.svg");
            var liked = Printed();
            phone.Send("tap shareGray.svg");
            var shared = Printed();
            phone.Send("tap Adicionar na lista");
            var added = Printed();
            phone.Stop();
            // Liking a product also adds it to the shopping list, so the like and the add raise
            // the same toast.
            Assert.Contains("[toast] Adicionado a Lista de Compras!", liked);
            Assert.Contains("[share] Pão Francês por R$ 13,90 no Prilarex", shared);
            Assert.Contains("[toast] Adicionado a Lista de Compras!", added);
        }

        [Fact]
        public void EmptyFlyerSaysNoProductsAndItsBannerOpensTheFlyers()
        {
            var phone = Open("Encartes", "Encarte de Natal", out _);
            var empty = phone.Send("tap Encarte de Natal");
            // The banner on an empty flyer leads back to the flyers list.
            var flyers = phone.Send("tap encartes.jpg");
            phone.Stop();
            Assert.Contains("Produto(s) não localizados tente novamente!", empty);
            Assert.DoesNotContain("[Adicionar na lista]", empty);
            Assert.Contains("== Encartes ==", flyers);
            Assert.Contains("Encarte da Semana", flyers);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FlyersOfflineShowTheCachedList(bool cached)
        {
            var data = Device.NewDataFolder();
            // With cached set, the flyers are opened online to fill the folder's cache; otherwise
            // the customer is only registered.
            var phone = cached ? Open("Encartes", "Encarte da Semana", out _, data) : Device.StartRegistered(out _, data);
            phone.Stop();
            // Clears the online run's output so the toast check below sees only the offline run.
            Printed();
            Device.With("PRILAREX_OFFLINE", "1", () =>
            {
                // Restarts the same folder offline; the page title is expected whether or not
                // anything was cached.
                phone = Open("Encartes", "== Encartes ==", out var screen, data, registered: true);
                // Only a cached run goes on to wait for a flyer entry.
                screen = cached ? Device.WaitFor(phone, screen, "Encarte da Semana") : screen;
                phone.Stop();
                // A flyer entry shows exactly when the online run cached it.
                Assert.Equal(cached, screen.Contains("Encarte da Semana"));
            });
            Assert.Contains("[toast] Sem Conexão com a Internet !", Printed());
        }

        [Fact]
        public void FlyerSearchThenANewSearchFromTheResults()
        {
            var phone = Open("Encartes", "Encarte da Semana", out _);
            phone.Send("tap Encarte da Semana");
            var found = phone.Send("type Pesquisar produtos café");
            Printed();
            phone.Send("tap Adicionar na lista");
            var added = Printed();
            // Read from the app's repository right after the add, so the stored item is checked
            // together with its product code.
            var list = App.ShopRepository.GetAllProductAsync().Result;
            // A new search typed on the results page replaces them: milk shows, coffee does not.
            var again = phone.Send("type Pesquisar produtos leite");
            var none = phone.Send("type Pesquisar produtos chocolate");
            phone.Stop();
            Assert.Contains("== Pesquisado por : café ==", found);
            Assert.Contains("- Café Torrado e Moído 500g | De: R$ 19,90 | Por: R$ 15,90 | heartunliked.svg | [Adicionar na lista]", found);
            Assert.Contains("[toast] Adicionado a Lista de Compras!", added);
            Assert.Contains(list, item => item.Name == "Café Torrado e Moído 500g" && item.CodeNumber == "7890000000030");
            Assert.Contains("== Pesquisado por : leite ==", again);
            Assert.Contains("- Leite Integral 1L", again);
            Assert.DoesNotContain("Café", again);
            Assert.Contains("Produto(s) não localizados tente novamente!", none);
        }

        [Fact]
        public void OffersOfTheDayAddAndShare()
        {
            var phone = Open("Ofertas do Dia", "Café Torrado", out var screen);
            Printed();
            phone.Send("tap Adicionar na lista");
            var added = Printed();
            phone.Send("tap share.svg");
            var shared = Printed();
            phone.Stop();
            // Offers of the day show the sale price first and the regular price after; products
            // outside the day's offers, such as the beans, do not appear.
            Assert.Contains("- R$ 15, 90 | R$ 19,90 | Café Torrado e Moído 500g | [Adicionar na lista] share.svg", screen);
            Assert.Contains("- R$ 13, 90 | R$ 16,90 | Pão Francês | Preço por quilo", screen);
            Assert.DoesNotContain("Feijão", screen);
            Assert.Contains("[toast] Adicionado a Lista de Compras!", added);
            Assert.Contains("[share] Café Torrado e Moído 500g por R$ 15,90 no Prilarex", shared);
        }

        [Fact]
        public void OffersForYouActivateTheFeaturedOfferThenAddItAgain()
        {
            var phone = Open("Ofertas para você", "Vinho Tinto", out var first);
            Printed();
            // On the featured offer, activating adds it to the cart.
            phone.Send("tap Ativar oferta");
            var activated = Printed();
            phone.Send("tap menu");
            // Reopening shows the featured button now reading Adicionar na lista, and tapping it
            // still adds to the cart.
            var again = Device.WaitFor(phone, phone.Send("tap Ofertas para você"), "Vinho Tinto");
            Printed();
            phone.Send("tap Adicionar na lista");
            var addedAgain = Printed();
            // The assertions expect this tap to add the beans row to the local shopping list
            // rather than the cart.
            phone.Send("tap Ativar oferta");
            var rowAdded = Printed();
            var list = App.ShopRepository.GetAllProductAsync().Result;
            phone.Stop();
            Assert.Contains("Vinho Tinto Seco 750ml\nPor: R$ 39,90\nVenda proibida para menores de 18 anos\n[Ativar oferta]", first.Replace("\r", ""));
            Assert.Contains("- Feijão Carioca 1kg | De: R$ 9,49 | Por: R$ 7,99 | heartunliked.svg | [Ativar oferta] | Leite Integral 1L", first);
            Assert.Contains("[toast] Adicionado no carrinho", activated);
            Assert.Contains("Vinho Tinto Seco 750ml\nPor: R$ 39,90\nVenda proibida para menores de 18 anos\n[Adicionar na lista]", again.Replace("\r", ""));
            Assert.Contains("[toast] Adicionado no carrinho", addedAgain);
            Assert.Contains("[toast] Adicionado a Lista de Compras!", rowAdded);
            Assert.Contains(list, item => item.Name == "Feijão Carioca 1kg" && item.CodeNumber == "7890000000023");
        }
    }
}
