/*
 * Checks the main page of an already registered customer: offers, menu, likes, shares, quantities,
 * search and banners. Instead of going through the sign-up screens, StartRegistered registers a
 * customer on the back end with Device.Post and writes the stored properties and settings into the
 * data folder before Device.Start, so the app opens straight on the offers. Standard output is
 * captured for toast, share and open lines, and standard error for analytics log lines.
 */
using System;
using System.IO;
using System.Threading;
using AndroidHost;
using Newtonsoft.Json.Linq;
using Prilarex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Prilarex.Tests
{
    /// <summary>
    /// A new instance per test gives each test fresh captures, and the constructor's swap and
    /// Dispose's restore bracket the test.
    /// </summary>
    public class MainPageTests : IDisposable
    {
        /// <summary>
        /// console takes standard output and log takes standard error.
        /// </summary>
        readonly StringWriter console = new StringWriter(), log = new StringWriter();
        readonly TextWriter standardOut = Console.Out, standardError = Console.Error;

        public MainPageTests()
        {
            Console.SetOut(console);
            Console.SetError(log);
        }

        public void Dispose()
        {
            Console.SetOut(standardOut);
            Console.SetError(standardError);
        }

        /// <summary>
        /// Signs a new customer up on the back end and starts the app as that customer with a market
        /// chosen, as the registration and market choice leave it; an unknown id_cript is used as is.
        /// </summary>
        static Phone StartRegistered(out string screen, out string name, string dataFolder = null, string idCript = null)
        {
            // A given folder lets a test start again later on the same stored customer.
            dataFolder ??= Device.NewDataFolder();
            // Six hex characters of a GUID make a distinct name, which tests then look for in the
            // menu greeting.
            name = "Cliente " + Guid.NewGuid().ToString("N").Substring(0, 6);
            // When an id is given, registration is skipped and the id is stored as it is, even one
            // the back end does not know.
            if (idCript == null)
            {
                var cpf = Device.NewCpf();
                // A fresh CPF with valid check digits, and an e-mail built from it, keep
                // registrations distinct across runs. The back end answers with the id_cript
                // stored below.
                idCript = (string)Device.Post("cadastro", ("name", name), ("cpf", cpf), ("email", cpf + "@exemplo.com.br"))["id_cript"];
            }
            // Entries use the type/value shape that Device.Customer reads back. The second entry
            // marks a market as chosen, as the market choice would leave it.
            File.WriteAllText(Path.Combine(dataFolder, "PropertyStore.json"), new JObject
            {
                ["idcript"] = new JObject { ["type"] = "System.String", ["value"] = idCript },
                ["Selecionadomarket"] = new JObject { ["type"] = "System.String", ["value"] = "Selecionado" },
            }.ToString());
            // The same id is also written to settings.json under IdCripCad.
            File.WriteAllText(Path.Combine(dataFolder, "settings.json"), new JObject { ["IdCripCad"] = idCript }.ToString());
            var phone = Device.Start(out screen, dataFolder);
            // The offers load on their own, so the start screen is polled until the rice appears.
            screen = Device.WaitFor(phone, screen, "Arroz Branco");
            return phone;
        }


        /// <summary>
        /// For tests that need neither the customer's name nor a data folder.
        /// </summary>
        static Phone StartRegistered(out string screen) => StartRegistered(out screen, out _);

        [Fact]
        public void RegisteredCustomerSeesHomeOffersAndMenu()
        {
            var phone = StartRegistered(out var home, out var name);
            // The menu greeting is awaited with the random name given at registration.
            var menu = Device.WaitFor(phone, phone.Send("tap menu"), "Olá, " + name);
            phone.Stop();
            Assert.Contains("== Todas Ofertas ==", home);
            Assert.Contains("toolbar: [menu] [Lista de Compras]", home);
            Assert.Contains("encartes.jpg", home);
            Assert.Contains("- Arroz Branco Tipo 1 5kg | De: R$ 27,90 | Por: R$ 22,90", home);
            Assert.Contains("Olá, " + name, menu);
            Assert.Contains("- Página Inicial\n- Encartes\n- Delivery\n- Pedidos\n- Lista de Compras\n- Ofertas do Dia\n- Ofertas para você\n- Radar de Ofertas\n- Compre on-line\n- Clubes\n- Fidelidade\n- Faça seu cartão NORTEMAX\n- Cupons de Desconto\n- Mercados\n- Meu Perfil\n- Notificações\n- Política de privacidade\najuda.svg Ajuda", menu.Replace("\r", ""));
        }

        /// <summary>
        /// Each menu entry replaces the detail page. The card page's X returns to home, and so does
        /// the help guide's Continuar.
        /// </summary>
        [Fact]
        public void MenuOpensPolicyCardAndHome()
        {
            var phone = StartRegistered(out _);
            phone.Send("tap menu");
            var policy = phone.Send("tap Política de privacidade");
            phone.Send("tap menu");
            var card = phone.Send("tap Faça seu cartão NORTEMAX");
            var closed = phone.Send("tap X");
            phone.Send("tap menu");
            phone.Send("tap Política de privacidade");
            phone.Send("tap menu");
            var home = Device.WaitFor(phone, phone.Send("tap Página Inicial"), "Arroz Branco");
            phone.Send("tap menu");
            phone.Send("tap Ajuda");
            var helped = Device.WaitFor(phone, phone.Send("tap Continuar"), "Arroz Branco");
            phone.Stop();
            Assert.Contains("== Política de privacidade ==\ntoolbar: [menu]\n(web) https://policy.example/termos/privacidade", policy.Replace("\r", ""));
            Assert.Contains("(web) https://cards.example/", card);
            // The card page hides the menu, which the missing "== menu ==" line shows.
            Assert.DoesNotContain("== menu ==", card);
            Assert.Contains("== Todas Ofertas ==", closed);
            Assert.Contains("== Todas Ofertas ==", home);
            Assert.Contains("Arroz Branco", home);
            Assert.Contains("== Todas Ofertas ==", helped);
        }

        /// <summary>
        /// A first run stores the customer in the folder. A second run, offline, uses the same
        /// folder and still greets the customer by name.
        /// </summary>
        [Fact]
        public void OfflineMenuGreetsFromTheCachedProfile()
        {
            var dataFolder = Device.NewDataFolder();
            StartRegistered(out _, out var name, dataFolder).Stop();
            // Device.With sets PRILAREX_OFFLINE only while the lambda runs and restores it in a
            // finally, so a failing assertion inside does not leave later tests offline.
            Device.With("PRILAREX_OFFLINE", "1", () =>
            {
                var phone = Device.Start(out _, dataFolder);
                var menu = Device.WaitFor(phone, phone.Send("tap menu"), "Olá, " + name);
                phone.Stop();
                Assert.Contains("Olá, " + name, menu);
                Assert.Contains("[toast] Sem Conexão com a Internet !", console.ToString());
            });
        }

        [Fact]
        public void MenuPicksAMarket()
        {
            var phone = StartRegistered(out _);
            phone.Send("tap menu");
            var picked = phone.Send("pick picker Prilarex Moema");
            phone.Stop();
            // The picked market shows in the menu's picker, and no error dialog appears.
            Assert.Contains(": Prilarex Moema]", picked);
            Assert.DoesNotContain("Erro", picked);
        }

        [Fact]
        public void LikeTogglesTheHeart()
        {
            var phone = StartRegistered(out _);
            var liked = phone.Send("tap heartunliked.svg");
            var unliked = phone.Send("tap heartliked.svg");
            phone.Stop();
            // On home the row's button reads Adicionar na lista, and liking it swaps the heart
            // icon.
            Assert.Contains("- Arroz Branco Tipo 1 5kg | De: R$ 27,90 | Por: R$ 22,90 | Limite de 3 unidades por cliente | [Adicionar na lista] | heartliked.svg", liked);
            Assert.DoesNotContain("heartliked.svg", unliked);
        }

        [Fact]
        public void ShareShowsTheOffer()
        {
            var phone = StartRegistered(out _);
            phone.Send("tap shareGray.svg");
            phone.Stop();
            Assert.Contains("[share] Arroz Branco Tipo 1 5kg por R$ 22,90 no Prilarex", console.ToString());
        }

        /// <summary>
        /// Traces the counter: adding gives 1 and two ＋ give 3. Reopening home keeps 3, then three
        /// － go from 3 to 2 to 1 and then remove the product.
        /// </summary>
        [Fact]
        public void AddThenChangeTheQuantity()
        {
            var phone = StartRegistered(out _);
            phone.Send("tap Adicionar na lista");
            phone.Send("tap menu");
            // Reopening home reloads the row, so the test waits until the counter shows.
            var reopened = Device.WaitFor(phone, phone.Send("tap Página Inicial"), "[－] 1 [＋]");
            phone.Send("tap ＋");
            var twice = phone.Send("tap ＋");
            phone.Send("tap menu");
            var increased = Device.WaitFor(phone, phone.Send("tap Página Inicial"), "[－] 3 [＋]");
            phone.Send("tap －");
            phone.Send("tap －");
            // The third － gives the Produto removido toast, while the asserted row text still
            // reads 1; the cart page then reports it is empty.
            var atOne = phone.Send("tap －");
            var cart = phone.Send("tap Lista de Compras");
            phone.Stop();
            var toasts = console.ToString().Replace("\r", "");
            Assert.Contains("[toast] Adicionado no carrinho", toasts);
            Assert.Contains("Limite de 3 unidades por cliente | [－] 1 [＋]", reopened);
            Assert.Contains("Limite de 3 unidades por cliente | [－] 3 [＋]", twice);
            Assert.Contains("Limite de 3 unidades por cliente | [－] 3 [＋]", increased);
            Assert.Contains("Limite de 3 unidades por cliente | [－] 1 [＋]", atOne);
            // Four updates: the two ＋ and the first two －. The third － gives a removal toast
            // instead.
            Assert.Equal(4, toasts.Split("[toast] Quantidade atualizada\n").Length - 1);
            Assert.Contains("[toast] Produto removido", toasts);
            Assert.Contains("Seu carrinho está vazio.", cart);
        }

        [Fact]
        public void AddForAnUnknownCustomerFails()
        {
            // With an id the back end does not know, adding shows no toast and the row keeps its
            // add button.
            var phone = StartRegistered(out _, out _, idCript: "desconhecido");
            var screen = phone.Send("tap Adicionar na lista");
            phone.Stop();
            Assert.DoesNotContain("[toast]", console.ToString());
            Assert.Contains("Limite de 3 unidades por cliente | [Adicionar na lista]", screen);
        }

        [Fact]
        public void SearchShowsTheMatchingOffersWithTheirRowJobs()
        {
            var phone = StartRegistered(out _);
            var found = phone.Send("type Buscar produtos cerveja");
            // Row actions on search results work the same way as on home.
            phone.Send("tap Adicionar na lista");
            phone.Send("tap shareGray.svg");
            var liked = phone.Send("tap heartunliked.svg");
            // Searching again reloads the results, where ＋ raises the beer added earlier to 2.
            phone.Send("type Buscar produtos cerveja");
            var increased = phone.Send("tap ＋");
            var again = phone.Send("type Buscar produtos vinho");
            // Going back from the search returns to the offers.
            var back = phone.Send("back");
            phone.Stop();
            Assert.Contains("== Pesquisa ==", found);
            Assert.Contains("- Cerveja Pilsen Lata 350ml | De: R$ 4,29 | Por: R$ 3,49", found);
            Assert.DoesNotContain("Arroz", found);
            Assert.Contains("heartliked.svg", liked);
            Assert.Contains("Venda proibida para menores de 18 anos | [－] 2 [＋]", increased);
            Assert.Contains("[toast] Adicionado no carrinho", console.ToString());
            Assert.Contains("[share] Cerveja Pilsen Lata 350ml por R$ 3,49 no Prilarex", console.ToString());
            // Searches are logged to standard error as analytics events, read here from log.
            Assert.Contains("I/Analytics: Pesquisado {Nome Pesquisa=vinho}", log.ToString());
            Assert.Contains("- Vinho Tinto Seco 750ml | De: R$ 49,90", again);
            Assert.DoesNotContain("Cerveja", again);
            Assert.Contains("== Todas Ofertas ==", back);
        }

        [Fact]
        public void SearchWithoutResultsSaysSo()
        {
            var phone = StartRegistered(out _);
            phone.Send("type Buscar produtos cerveja");
            var screen = phone.Send("type Buscar produtos xyzzy");
            phone.Stop();
            Assert.Contains("== Pesquisa ==", screen);
            Assert.Contains("Produto(s) não localizados tente novamente!", screen);
            Assert.DoesNotContain("| De:", screen);
        }

        /// <summary>
        /// Drives the home view model's banner command directly. The link type writes an "[open]"
        /// line with its value, while the radar type with an empty value only needs home to stay on
        /// screen.
        /// </summary>
        [Theory]
        [InlineData("link", "https://prilarex.example/promocao", "[open] https://prilarex.example/promocao")]
        [InlineData("radar", "", null)]
        public void BannerRoutes(string tipo, string valor, string opened)
        {
            var phone = StartRegistered(out _);
            // Post is asynchronous, so the event blocks the test until the command has run on the
            // UI thread.
            using (var done = new ManualResetEventSlim())
            {
                UiThread.Main.Post(() =>
                {
                    var home = ((MainViewModel)Application.Current.MainPage.BindingContext).AllOffersViewModel;
                    home.BannerValue = valor;
                    home.BannerCommand.Execute(tipo);
                    done.Set();
                });
                done.Wait();
            }
            // The empty send renders the screen after the command has run.
            var screen = phone.Send("");
            phone.Stop();
            Assert.Contains("== Todas Ofertas ==", screen);
            // No open line is checked when none is expected.
            if (opened != null) Assert.Contains(opened, console.ToString());
        }
    }
}
