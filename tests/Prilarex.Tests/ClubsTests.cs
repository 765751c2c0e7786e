/*
 * Exercises the clubs screens for a newly registered customer: the club list, a club's page,
 * joining, liking and adding products, searching and leaving. Membership is arranged and checked
 * directly against the back end with Device.Post, using the customer id read from the phone's data
 * folder, while toasts are captured by redirecting Console.Out to a StringWriter. The Console
 * writer found at construction is kept and put back in Dispose, which xUnit calls after each test,
 * so the redirect made in OpenClubs never outlives a test, even one that fails.
 */
using System;
using System.IO;
using System.Linq;
using AndroidHost;
using Xunit;

namespace Prilarex.Tests
{
    public class ClubsTests : IDisposable
    {
        readonly TextWriter console = Console.Out;

        public void Dispose() => Console.SetOut(console);

        /// <summary>
        /// Asks the back end for the customer's clubs and returns the participando field of the
        /// club with that id; the tests read "1" as joined and "0" as not. First throws if no club
        /// has the id.
        /// </summary>
        static string Participando(string customer, string club) =>
            (string)Device.Post("clubes", ("id_cript", customer))["clubes"].First(c => (string)c["id"] == club)["participando"];

        /// <summary>A new customer (in no club, or in the clubs given) on the list of all clubs; toasts go to the
        /// writer given back.</summary>
        static Phone OpenClubs(out string screen, out string customer, out StringWriter toasts, params string[] clubs)
        {
            var data = Device.NewDataFolder();
            toasts = new StringWriter();
            // The redirect comes before the start, so every toast the app prints from then on
            // lands in the returned writer.
            Console.SetOut(toasts);
            var phone = Device.StartRegistered(out screen, data);
            customer = Device.Customer(data);
            // Joins happen on the back end before the club list opens, so the app loads them as
            // existing memberships.
            foreach (var club in clubs)
                Device.Post("participar_do_clube", ("id_cript", customer), ("idClube", club));
            phone.Send("tap menu");
            // hortifruti.jpg is the last image of the list checked at 186, which is the text the
            // screen is waited for.
            screen = Device.WaitFor(phone, phone.Send("tap Clubes"), "hortifruti.jpg");
            return phone;
        }

        [Fact]
        public void ListsClubsOpensOneJoinsAndSeesItsProducts()
        {
            var phone = OpenClubs(out var screen, out var customer, out var toasts);
            // Line endings are normalised so the multi-line expectation matches however the screen
            // breaks lines.
            Assert.Contains("- vinho.jpg\n- cafe.jpg\n- hortifruti.jpg", screen.Replace("\r", ""));
            screen = phone.Send("tap vinho.jpg");
            // A customer outside the club gets the join button and a strip of the two other clubs.
            Assert.Contains("[Participar]", screen);
            Assert.Contains("Clube de Compras VER TUDO", screen);
            Assert.Contains("cafe.jpg hortifruti.jpg", screen);
            screen = phone.Send("tap Participar");
            phone.Stop();
            Assert.Contains("[toast] Redirecionando para o clube!", toasts.ToString());
            Assert.Contains("== Clube ==", screen);
            Assert.Contains("Vinho Tinto Seco 750ml | De: R$ 49,90 | Por: R$ 34,90", screen);
            Assert.Contains("Cerveja Pilsen Lata 350ml", screen);
            Assert.Equal("1", Participando(customer, "1"));
        }

        [Fact]
        public void ClubOfTheCustomerOpensStraightOnItsProducts()
        {
            // Already in club "2", which is the cafe image, so tapping it skips the join page.
            var phone = OpenClubs(out var screen, out _, out _, "2");
            screen = phone.Send("tap cafe.jpg");
            Assert.Contains("== Clube ==", screen);
            Assert.Contains("Café Torrado e Moído 500g", screen);
            Assert.DoesNotContain("[Participar]", screen);
            phone.Stop();
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void RelatedClubOpensItsPageOrItsProducts(bool inRelatedClub)
        {
            // Both cases reach the cafe club through the related strip on the wine club's page;
            // only membership in club "2" differs.
            var phone = OpenClubs(out var screen, out var customer, out _, inRelatedClub ? new[] { "2" } : new string[0]);
            phone.Send("tap vinho.jpg");
            screen = phone.Send("tap cafe.jpg");
            if (inRelatedClub)
                Assert.Contains("Café Torrado e Moído 500g", screen);
            else
            {
                Assert.Contains("[Participar]", screen);
                Assert.Contains("vinho.jpg hortifruti.jpg", screen);
                // VER TUDO opens the full club list, and "back" returns to the cafe club's page so
                // it can be joined.
                Assert.Contains("== Clubes ==", phone.Send("tap VER TUDO"));
                phone.Send("back");
                Assert.Contains("Café Torrado e Moído 500g", phone.Send("tap Participar"));
                Assert.Equal("1", Participando(customer, "2"));
            }
            phone.Stop();
        }

        [Fact]
        public void LikesAndAddsAClubProductThenOpensTheShoppingList()
        {
            var phone = OpenClubs(out var screen, out var customer, out var toasts, "1");
            phone.Send("tap vinho.jpg");
            phone.Send("tap heartunliked.svg");
            phone.Send("tap Adicionar à lista");
            // The shopping list is read from the repository right after the add, before the list
            // screen opens; Result blocks until it loads.
            var list = App.ShopRepository.GetAllProductAsync().Result;
            screen = phone.Send("tap Lista de Compras");
            phone.Stop();
            Assert.Contains("== Lista de Compras ==", screen);
            // The like is checked on the back end: like1 of the first product in club "1" must be
            // "1".
            var products = Device.Post("retorna_produtos_clube", ("id_cript", customer), ("idClube", "1"), ("pesquisa", ""))["produtos"];
            Assert.Equal("1", (string)products[0]["like1"]);
            Assert.Contains("[toast] Adicionado a Lista de Compras!", toasts.ToString());
            Assert.Contains(list, item => item.Name == "Vinho Tinto Seco 750ml" && item.Quantity == "1" && item.CodeNumber == "7890000000122");
        }

        [Fact]
        public void SearchesInTheClub()
        {
            var phone = OpenClubs(out var screen, out _, out _, "1");
            phone.Send("tap vinho.jpg");
            screen = phone.Send("type Buscar no clube cerveja");
            Assert.Contains("== Busca no Clube ==", screen);
            Assert.Contains("Cerveja Pilsen Lata 350ml", screen);
            Assert.DoesNotContain("Vinho Tinto", screen);
            // Pulling to refresh must keep the search's filtered result, with no wine products
            // returning.
            screen = Device.WaitFor(phone, phone.Send("pull"), "Cerveja Pilsen Lata 350ml");
            Assert.Contains("Cerveja Pilsen Lata 350ml", screen);
            Assert.DoesNotContain("Vinho Tinto", screen);
            phone.Send("tap Adicionar à lista");
            Assert.Contains(App.ShopRepository.GetAllProductAsync().Result, item => item.Name == "Cerveja Pilsen Lata 350ml" && item.CodeNumber == "7890000000108");
            phone.Send("back");
            // A term with no match shows the not-found message.
            screen = phone.Send("type Buscar no clube arroz");
            phone.Stop();
            Assert.Contains("Produto(s) não localizados tente novamente!", screen);
        }

        [Fact]
        public void LeavesTheClubAfterItsConfirm()
        {
            var phone = OpenClubs(out var screen, out var customer, out var toasts, "1");
            phone.Send("tap vinho.jpg");
            Assert.Contains("Remover o Clube do seu Perfil?", phone.Send("tap Sair do Clube"));
            // Answering "Não" to the confirm leaves membership at "1"; only "Sim" at 279 removes
            // it.
            phone.Send("Não");
            Assert.Equal("1", Participando(customer, "1"));
            phone.Send("tap Sair do Clube");
            screen = phone.Send("Sim");
            phone.Stop();
            Assert.Equal("0", Participando(customer, "1"));
            Assert.Contains("[toast] Removido do Clube !", toasts.ToString());
            Assert.Contains("== Todas Ofertas ==", screen);
        }

        [Fact]
        public void LeaveRefusedByTheBackEnd()
        {
            var phone = OpenClubs(out var screen, out var customer, out var toasts, "1");
            phone.Send("tap vinho.jpg");
            // Removing the customer on the back end first makes the app's own leave request fail,
            // giving the error dialog and no toast.
            Device.Post("remover_do_clube", ("id_cript", customer), ("idClube", "1"));
            phone.Send("tap Sair do Clube");
            screen = phone.Send("Sim");
            phone.Send("OK");
            phone.Stop();
            Assert.Contains("Nao foi possivel Sair do Clube, por favor tente novamente", screen);
            Assert.DoesNotContain("Removido do Clube", toasts.ToString());
        }
    }
}
