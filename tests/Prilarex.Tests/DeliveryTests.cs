/*
 * Drives the delivery flow end to end on a simulated phone. Each test starts a registered customer
 * through Device, sends text commands such as "tap", "type" and "pick" to Phone.Send, and asserts
 * on the returned screen text, on the toast and share lines captured from the console, or on the
 * back end queried through Device.Post. Small helpers chain into one route: OpenProducts reaches
 * the grocery category, OpenDeliveryPlace adds the rice and opens the delivery place, SaveAddress
 * fills it and Inform passes the order's options. Each step assumes the screen the previous one
 * left. Pages whose data loads on its own are polled, by resending a command or an empty line,
 * until the expected text appears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AndroidHost;
using Prilarex.Bootstrap;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels.Delivery;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Prilarex.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own console capture. The
    /// disabled test parallelization declared in Device.cs keeps two tests from swapping
    /// Console.Out at the same time.
    /// </summary>
    public class DeliveryTests : IDisposable
    {
        /// <summary>
        /// Collects what the app writes to standard output, where toasts and shares show up as
        /// "[toast]" and "[share]" lines that the tests search for.
        /// </summary>
        readonly StringWriter console = new StringWriter();
        /// <summary>
        /// The writer in place before the test, kept so Dispose can put it back once the capture is
        /// finished.
        /// </summary>
        readonly TextWriter standardOut = Console.Out;

        public DeliveryTests() => Console.SetOut(console);

        public void Dispose() => Console.SetOut(standardOut);


        /// <summary>Sends the line again until the screen shows the text: a pick whose items load with no touch the
        /// device waits for.</summary>
        static string Until(Phone phone, string line, string expected)
        {
            // Unlike Device.WaitFor, which polls with an empty line, this resends the pick itself,
            // since a pick sent before the picker's items have loaded finds nothing to select.
            var screen = phone.Send(line);
            // At most 50 retries 100 ms apart, about five seconds; if the text never shows, the
            // last screen is returned without any error.
            for (var tries = 0; tries < 50 && !screen.Contains(expected); tries++)
            {
                Thread.Sleep(100);
                screen = phone.Send(line);
            }
            return screen;
        }

        /// <summary>The Mercearia products of the first flyer, through the menu's Delivery entry.</summary>
        static string ShowProducts(Phone phone)
        {
            // The menu tap needs no wait, but the Delivery tap loads the flyers with no touch, so
            // each later tap waits for a text of the screen it leads to before the next one is
            // sent.
            phone.Send("tap menu");
            Device.WaitFor(phone, phone.Send("tap Delivery"), "Encarte da Semana");
            Device.WaitFor(phone, phone.Send("tap Encarte da Semana"), "Mercearia");
            return Device.WaitFor(phone, phone.Send("tap Mercearia"), "Arroz Branco");
        }

        /// <summary>A new customer on the Mercearia products.</summary>
        static Phone OpenProducts(string dataFolder = null)
        {
            // StartRegistered leaves a new customer on the main page; passing a data folder lets a
            // test read or reuse that stored customer later.
            var phone = Device.StartRegistered(out _, dataFolder);
            ShowProducts(phone);
            return phone;
        }

        /// <summary>From the products, the delivery place through the cart's Realizar Pedido.</summary>
        static string ShowDeliveryPlace(Phone phone)
        {
            phone.Send("tap carrinho");
            // The screen is returned straight after the tap, so callers that need the stores or
            // the stored values wait on their own, as OpenDeliveryPlace and the order test do.
            return phone.Send("tap Realizar Pedido");
        }

        /// <summary>With the rice in the cart, the delivery place with its stores loaded.</summary>
        static Phone OpenDeliveryPlace(out string screen, string dataFolder = null)
        {
            var phone = OpenProducts(dataFolder);
            // Tapping the first row's button puts one rice in the cart; the order tests later find
            // it as the single item of the order.
            phone.Send("tap Adicionar no carrinho");
            screen = ShowDeliveryPlace(phone);
            // Polls until the view model's shop list holds two stores. While that page is not yet
            // on top, ViewModel returns null, so the ?. comparison is not 2 and the loop goes on.
            // After 50 tries it returns anyway.
            for (var tries = 0; tries < 50 && ViewModel<DeliveryPlaceViewModel>(phone)?.PickerListShops.Count != 2; tries++)
                Thread.Sleep(100);
            return phone;
        }

        /// <summary>Fills the delivery place (store, CEP, number, reference, pick-up or not) and saves it: the
        /// freight's confirm.</summary>
        static string SaveAddress(Phone phone, bool pickUp)
        {
            // Only store, CEP, number and reference are typed, because the CEP lookup fills state,
            // city, district and street, as the delivery-place test asserts.
            foreach (var line in new[] { "pick picker Prilarex Paulista", "type entryCep 01310100", "type Número* 1500", "type Ponto de Referência Perto do metrô" })
                phone.Send(line);
            // The empty green checkbox marks pick-up in store, which makes the freight dialog show
            // R$ 0,00 instead of R$ 7,90.
            if (pickUp)
                phone.Send("tap checkboxvazioverde.svg");
            // Saving returns the dialog with the freight total, which callers either accept or
            // assert on.
            return phone.Send("tap Salvar Informações");
        }

        /// <summary>From the freight's confirm: accepts it, picks the substitution, the first date and its first slot,
        /// types a note and goes on to the payment.</summary>
        static string Inform(Phone phone)
        {
            // Answers the freight dialog. The informations page then loads its pickers with no
            // touch, hence the Until calls.
            phone.Send("Sim");
            Until(phone, "pick pickerProduct Não substituir", "[Selecione uma opção: Não substituir]");
            // The date is tomorrow, formatted day/month/year. Only the label's prefix is waited
            // for, so any shown value ends the wait.
            Until(phone, "pick pickerDate " + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy"), "[Escolha a data: ");
            // The hour is picked after the date because changing the date empties the hour, as
            // InformationsChecksSubstitutionDateAndSlot shows.
            Until(phone, "pick pickerHour 08:00 às 12:00", "[Escolha a hora: 08:00 às 12:00]");
            phone.Send("type editorObs Tocar o interfone");
            // The payment page loads on its own, so the wait lasts until its Dinheiro option
            // appears.
            return Device.WaitFor(phone, phone.Send("tap Avançar"), "Dinheiro");
        }

        /// <summary>The view model of the page on top of the main page's detail.</summary>
        static T ViewModel<T>(Phone phone) where T : class
        {
            T viewModel = null;
            // Page objects are read on the UI thread. The casts throw if the main page is not a
            // master-detail page with a navigation page as its detail, and as T gives null when
            // the top page is bound to another type.
            UiThread.Main.Post(() => viewModel = ((NavigationPage)((MasterDetailPage)Application.Current.MainPage).Detail).CurrentPage.BindingContext as T);
            // The empty command gives the phone a turn, which lets the posted read run before
            // viewModel is returned.
            phone.Send("");
            return viewModel;
        }


        /// <summary>
        /// Walks the flyer, category and product lists, then tries the product search with a match,
        /// with no match and with an empty query that brings every product back.
        /// </summary>
        [Fact]
        public void FlyersOpenTheirCategoriesAndProducts()
        {
            var phone = Device.StartRegistered(out _);
            phone.Send("tap menu");
            var flyers = Device.WaitFor(phone, phone.Send("tap Delivery"), "Festival da Padaria");
            var categories = Device.WaitFor(phone, phone.Send("tap Encarte da Semana"), "Hortifruti");
            var products = Device.WaitFor(phone, phone.Send("tap Mercearia"), "Açúcar");
            // Each "type" replaces the search box text, so the three searches are independent and
            // the last one clears the filter.
            var found = phone.Send("type Buscar produtos café");
            var none = phone.Send("type Buscar produtos xyzzy");
            var all = phone.Send("type Buscar produtos ");
            var clubs = phone.Send("tap clubes.jpg");
            phone.Stop();
            Assert.Contains("== Produtos ==", flyers);
            Assert.Contains("- Encarte da Semana [arrowblue.png] | Ofertas de mercearia, bebidas e hortifruti", flyers);
            Assert.Contains("== Categorias ==", categories);
            // \r is stripped so the multi-line checks hold whatever line ending the screen text
            // uses.
            Assert.Contains("- Mercearia | Arroz, feijão, café e açúcar\n- Bebidas | Refrigerantes, leite, cervejas e vinhos\n- Hortifruti | Frutas e legumes", categories.Replace("\r", ""));
            Assert.Contains("== Mercearia ==\ntoolbar: [menu] [carrinho]\nclubes.jpg", products.Replace("\r", ""));
            Assert.Contains("- arroz.jpg | Arroz Branco Tipo 1 5kg | De: R$ 27,90 | Por: R$ 22,90 | Limite de 3 unidades por cliente | [Adicionar no carrinho] | heartunliked.svg shareGray.svg | feijao.jpg | Feijão Carioca 1kg", products);
            // Cerveja belongs to Bebidas, so its absence shows that the list is limited to the
            // tapped category.
            Assert.DoesNotContain("Cerveja", products);
            Assert.Contains("- cafe.jpg | Café Torrado e Moído 500g", found);
            Assert.DoesNotContain("Arroz", found);
            Assert.Contains("Produto(s) não localizados tente novamente!", none);
            Assert.DoesNotContain("Café", none);
            Assert.DoesNotContain("não localizados", all);
            Assert.Contains("Arroz Branco", all);
            Assert.Contains("== Clubes ==", clubs);
        }

        /// <summary>
        /// Exercises one product row's like, share and add, then checks that the quantity holds
        /// after the picture page is opened and left.
        /// </summary>
        [Fact]
        public void ProductRowsLikeShareAddAndChangeTheQuantity()
        {
            var phone = OpenProducts();
            var liked = phone.Send("tap heartunliked.svg");
            phone.Send("tap shareGray.svg");
            phone.Send("tap Adicionar no carrinho");
            phone.Send("tap arroz.jpg");
            // Read while the picture page is on top; its ImageFull is the large image, whose name
            // ends in arroz-g.jpg.
            var picture = ViewModel<PictureViewModel>(phone);
            // Going back reloads the list, so a wait is needed before the row shows its counter in
            // place of the add button.
            var added = Device.WaitFor(phone, phone.Send("back"), "[－] 1 [＋]");
            // The ＋ raises 1 to 2 and writes the Quantidade atualizada toast.
            var counted = phone.Send("tap ＋");
            phone.Send("tap feijao.jpg");
            // After a second picture page and back, the reloaded row still reads 2.
            var increased = Device.WaitFor(phone, phone.Send("back"), "[－] 2 [＋]");
            phone.Stop();
            // Read after Stop so that every toast and share of the run is already in the capture.
            var toasts = console.ToString();
            Assert.Contains("Arroz Branco Tipo 1 5kg | De: R$ 27,90 | Por: R$ 22,90 | Limite de 3 unidades por cliente | [Adicionar no carrinho] | heartliked.svg", liked);
            Assert.Contains("[share] Arroz Branco Tipo 1 5kg por R$ 22,90 no Prilarex", toasts);
            Assert.Contains("[toast] Adicionado no carrinho", toasts);
            Assert.EndsWith("arroz-g.jpg", picture.ImageFull);
            Assert.Contains("Limite de 3 unidades por cliente | [－] 1 [＋]", added);
            Assert.Contains("[toast] Quantidade atualizada", toasts);
            Assert.Contains("Limite de 3 unidades por cliente | [－] 2 [＋]", counted);
            Assert.Contains("Limite de 3 unidades por cliente | [－] 2 [＋]", increased);
        }

        /// <summary>
        /// Taps Salvar Informações with each required field missing in turn and expects one error
        /// per field, in the order store, CEP, number, reference. It then checks the CEP lookup.
        /// </summary>
        [Fact]
        public void DeliveryPlaceChecksEachFieldInOrderAndLooksTheCepUp()
        {
            var phone = OpenDeliveryPlace(out var empty);
            var messages = new List<string>();
            // Each pass saves before typing its line, so the dialog names the field that this line
            // then fills. The final null means the fourth save runs with only the reference
            // missing, and nothing is typed after it.
            foreach (var line in new[] { "pick picker Prilarex Paulista", "type entryCep 01310100", "type Número* 1500", null })
            {
                var screen = phone.Send("tap Salvar Informações");
                // Keeps the text from the dialog header on. If no dialog appeared, IndexOf gives
                // -1 and Substring throws, which fails the test at this step.
                messages.Add(screen.Substring(screen.IndexOf("== dialog ==")).Replace("\r", ""));
                phone.Send("OK");
                if (line != null) phone.Send(line);
            }
            // An unknown CEP raises a not-found dialog, which is dismissed with OK before the
            // known CEP is typed.
            var unknown = phone.Send("type entryCep 99999999");
            phone.Send("OK");
            var found = phone.Send("type entryCep 04029200");
            phone.Stop();
            Assert.Contains("== Local para entrega/retirada ==", empty);
            Assert.Equal(new[] { "Você deve escolher sua Loja desejada.", "Você deve inserir seu Cep.", "Você deve inserir seu Numero.", "Você deve inserir seu Ponto de Referência." }
                .Select(m => "== dialog ==\nErro\n" + m + "\n[OK]"), messages.Select(m => m.TrimEnd()));
            Assert.Contains("== dialog ==\nLocal para entrega/retirada\nCEP não encontrado.", unknown.Replace("\r", ""));
            // The known CEP is shown with its mask and fills state, city, district and street,
            // while the number typed earlier stays.
            Assert.Contains("CEP*\n[: 04029-200]\nEstado*\n[: SP]\nCidade*\n[: São Paulo]\nBairro*\n[: Moema]\nRua*\n[: Avenida Ibirapuera]\nNúmero*\n[: 1500]", found.Replace("\r", ""));
        }

        /// <summary>
        /// Runs the whole order once for home delivery and once for pick-up. The freight, the place
        /// and step texts and the total differ between the two.
        /// </summary>
        [Theory]
        [InlineData(false, "R$ 7,90", "Entrega em casa\nAvenida Paulista, 1500 de 1047 a 1865 - lado ímpar - Bela Vista, São Paulo - SP", "Entrega agendada")]
        [InlineData(true, "R$ 0,00", "Retirar na loja\nAv. Paulista, 1500 - Bela Vista", "Retirada na loja")]
        public void PlacesAnOrderAndFollowsIt(bool pickUp, string freight, string place, string step)
        {
            // The data folder is kept so the customer id can be read from its PropertyStore.json
            // and the back end asked for that customer's orders.
            var dataFolder = Device.NewDataFolder();
            var phone = OpenDeliveryPlace(out _, dataFolder);
            var confirm = SaveAddress(phone, pickUp);
            var payment = Inform(phone);
            phone.Send("tap Dinheiro");
            var order = phone.Send("tap Confirmar Pagamento");
            // The confirmation page's button leads back to the first page, whose flyers load on
            // their own.
            var root = Device.WaitFor(phone, phone.Send("tap Acessar a página inicial"), "Encarte da Semana");
            phone.Send("tap menu");
            var orders = Device.WaitFor(phone, phone.Send("tap Pedidos"), "Pedido: #");
            var follow = Device.WaitFor(phone, phone.Send("tap Pedido: #"), "Pagamento");
            var history = Device.WaitFor(phone, phone.Send("tap Histórico do Pedido"), "Você comprou");
            // A second visit to the delivery place, after adding the rice again, shows the store,
            // number and reference saved by the first order.
            ShowProducts(phone);
            phone.Send("tap Adicionar no carrinho");
            var stored = Device.WaitFor(phone, ShowDeliveryPlace(phone), "Perto do metrô");
            phone.Stop();
            // The total is the rice plus the freight: 22,90 + 7,90 = 30,80 for delivery, and 22,90
            // + 0,00 = 22,90 for pick-up.
            var total = pickUp ? "R$ 22,90" : "R$ 30,80";
            Assert.Contains("== dialog ==\nTotal do Frete: \n" + freight, confirm.Replace("\r", ""));
            Assert.Contains("== Selecione o pagamento ==", payment);
            Assert.Contains("Parabéns!", order);
            Assert.Contains("== Produtos ==", root);
            Assert.Contains("| " + total, orders);
            Assert.Contains("Prilarex Paulista\nAv. Paulista, 1500 - Bela Vista, São Paulo", follow.Replace("\r", ""));
            // The follow-up lists the slot Inform picked: tomorrow, from 08:00 to 12:00.
            Assert.Contains("- Pagamento | Dinheiro\n- " + step + " | " + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy") + " 08:00 às 12:00", follow.Replace("\r", ""));
            Assert.Contains(place, history.Replace("\r", ""));
            Assert.Contains((pickUp ? "Retirada: " : "Entrega: ") + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy") + " 08:00 às 12:00", history);
            Assert.Contains("Forma de Pagamento\nDinheiro\nTroca de produtos\nNão substituir\nObservação do pedido\nTocar o interfone\nVocê comprou\n- Arroz Branco Tipo 1 5kg R$ 22,90 1 un\nFrete\n" + freight + "\nTotal\n" + total, history.Replace("\r", ""));
            Assert.Contains("Loja desejada\n[Prilarex Paulista: ]", stored.Replace("\r", ""));
            Assert.Contains("Número*\n[: 1500]", stored.Replace("\r", ""));
            // Asks the back end directly and expects exactly one order, so the second visit to the
            // delivery place placed no other.
            Assert.Single(Device.Post("retorna_pedidos", ("id_cript", Device.Customer(dataFolder)))["pedidos"]);
        }

        /// <summary>
        /// Tries Avançar with each choice missing: substitution, then date, then slot, and once
        /// more a slot after the date is changed.
        /// </summary>
        [Fact]
        public void InformationsChecksSubstitutionDateAndSlot()
        {
            var phone = OpenDeliveryPlace(out _);
            SaveAddress(phone, false);
            // The informations page loads without a touch, so the wait lasts until its notice text
            // shows.
            var informations = Device.WaitFor(phone, phone.Send("Sim"), "Produtos pesáveis");
            var substitution = phone.Send("tap Avançar");
            phone.Send("OK");
            Until(phone, "pick pickerProduct Não substituir", "[Selecione uma opção: Não substituir]");
            var date = phone.Send("tap Avançar");
            phone.Send("OK");
            // The day after tomorrow is picked with no slot, so Avançar reports the missing hour.
            phone.Send("pick pickerDate " + DateTime.Today.AddDays(2).ToString("dd/MM/yyyy"));
            var slot = phone.Send("tap Avançar");
            phone.Send("OK");
            Until(phone, "pick pickerHour 08:00 às 12:00", "[Escolha a hora: 08:00 às 12:00]");
            // Switching the date to tomorrow empties the chosen hour, as the wait on "[Escolha a
            // hora: ]" confirms, so Avançar fails again until a new slot is picked.
            Device.WaitFor(phone, phone.Send("pick pickerDate " + DateTime.Today.AddDays(1).ToString("dd/MM/yyyy")), "[Escolha a hora: ]");
            var slotOfAnotherDate = phone.Send("tap Avançar");
            phone.Send("OK");
            Until(phone, "pick pickerHour 16:00 às 20:00", "[Escolha a hora: 16:00 às 20:00]");
            var payment = Device.WaitFor(phone, phone.Send("tap Avançar"), "Dinheiro");
            phone.Stop();
            Assert.Contains("Produtos pesáveis podem variar até 10% no peso.", informations);
            Assert.Contains("Erro\nVocê deve escolher a Substituição de produtos.", substitution.Replace("\r", ""));
            Assert.Contains("Erro\nVocê deve escolher a Data da entrega.", date.Replace("\r", ""));
            // Substitution and date errors come under the Erro title, while both slot errors come
            // under Informações importantes.
            Assert.Contains("Informações importantes\nVocê deve escolher o Horário da entrega.", slot.Replace("\r", ""));
            Assert.Contains("Informações importantes\nVocê deve escolher o Horário da entrega.", slotOfAnotherDate.Replace("\r", ""));
            Assert.Contains("== Selecione o pagamento ==", payment);
        }

        /// <summary>
        /// Checks that payment needs a method, then runs the new-card form's field checks in order,
        /// then pays with the saved card.
        /// </summary>
        [Fact]
        public void PaymentNeedsAMethodAndChecksTheCard()
        {
            var phone = OpenDeliveryPlace(out _);
            SaveAddress(phone, false);
            Inform(phone);
            var noMethod = phone.Send("tap Confirmar Pagamento");
            phone.Send("OK");
            phone.Send("tap Adicionar novo cartão");
            var messages = new List<string>();
            // As in the delivery-place loop, each save comes before its line. The sixth save has
            // every field filled and fails on the first expiry value. Its line then replaces that
            // value with one the save after the loop accepts.
            foreach (var line in new[] { "type Nome Maria Souza", "type CPF 52998224725", "type Número 4111111111111111", "type Validade 1220", "type CVC 123", "type Validade 1230" })
            {
                var screen = phone.Send("tap Salvar Cartão");
                // Adding 13 skips the 12-character dialog header and its line break, and splitting
                // at "\n[OK]" drops the button, leaving the title and the message.
                messages.Add(screen.Substring(screen.IndexOf("== dialog ==") + 13).Replace("\r", "").Split("\n[OK]")[0]);
                phone.Send("OK");
                phone.Send(line);
            }
            // A saved card closes the form, so the save button is gone and the card row appears.
            var saved = Device.WaitFor(phone, phone.Send("tap Salvar Cartão"), "Cartão final 1111");
            var chosen = phone.Send("tap Cartão final 1111");
            var order = phone.Send("tap Confirmar Pagamento");
            phone.Stop();
            Assert.Contains("Erro\nVocê deve inserir o Método de pagamento.", noMethod.Replace("\r", ""));
            Assert.Equal(new[] { "Erro\nVocê deve inserir o Nome.", "Erro\nVocê deve inserir o CPF.", "Erro\nVocê deve inserir o Numero.", "Erro\nVocê deve inserir a Validade.",
                "Erro\nVocê deve inserir o CVC.", "Selecione o pagamento\nValidade do cartão inválida." }, messages);
            Assert.DoesNotContain("[Salvar Cartão]", saved);
            Assert.Contains("- Cartão final 1111 | Maria Souza - validade 12/30", saved);
            // Choosing the card fills its radio mark and leaves cash unchosen.
            Assert.Contains("- ● | Cartão final 1111", chosen);
            Assert.Contains("- ○ | Dinheiro", chosen);
            Assert.Contains("== Pedido confirmado ==", order);
        }

        /// <summary>
        /// Opens the card pop-up directly through the navigation service, fills it and checks that
        /// the card reached the back end for this customer.
        /// </summary>
        [Fact]
        public void CardPopupSavesTheCard()
        {
            var dataFolder = Device.NewDataFolder();
            var phone = Device.StartRegistered(out _, dataFolder);
            // Posted to the UI thread because navigation touches pages; the empty send then lets
            // it run and renders the pop-up.
            UiThread.Main.Post(() => AppContainer.Resolve<INavigationService>().NavigateToAsync<PopUpPaymentCreditCartViewModel>());
            phone.Send("");
            foreach (var line in new[] { "type Nome Maria Souza", "type CPF 52998224725", "type Numero 5555444433331111", "type Validade 11/2031", "type CVC 321" })
                phone.Send(line);
            var back = phone.Send("tap Salvar Cartão");
            phone.Stop();
            // Saving returns to the page below the pop-up, the home offers.
            Assert.Contains("== Todas Ofertas ==", back);
            // The back end's payment methods for the stored customer include the card ending 1111.
            Assert.Contains("Cartão final 1111", Device.Post("retorna_metodo_pagamento", ("id_cript", Device.Customer(dataFolder))).ToString());
        }

        [Fact]
        public void OrdersOfANewCustomerSayThereAreNone()
        {
            var phone = Device.StartRegistered(out _);
            phone.Send("tap menu");
            // A new customer has no orders, so the Pedidos page answers with a dialog. The wait is
            // needed because the list loads without a touch.
            var screen = Device.WaitFor(phone, phone.Send("tap Pedidos"), "== dialog ==");
            phone.Send("OK");
            phone.Stop();
            Assert.Contains("== Pedidos ==", screen);
            Assert.Contains("== dialog ==\nPedidos\nVocê ainda não fez pedidos.", screen.Replace("\r", ""));
        }
    }
}
