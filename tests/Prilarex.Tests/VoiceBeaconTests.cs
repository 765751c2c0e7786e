/*
 * Covers the spoken product search, the offers radar fed by the beacons named in PRILAREX_BEACONS,
 * connecting to a market by hand, and the beacon service stopping and starting again. Standard
 * output and error are redirected per test instance: toasts are read from the output, and the
 * service's log lines from the error writer. StartRegistered sets the beacon variable process-wide
 * before starting the phone, and Dispose clears it so it cannot reach the next test.
 */
using System;
using System.IO;
using Android.Content;
using AndroidHost;
using Prilarex.Helpers;
using Prilarex.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using BeaconService = Prilarex.Droid.Services.BeaconService.BeaconService;

namespace Prilarex.Tests
{
    public class VoiceBeaconTests : IDisposable
    {
        const string Uuid = "b9407f30-f5f8-466e-aff9-25556b57fe6d";
        /// <summary>
        /// console receives the toasts; log receives the error stream, where the beacon service's
        /// lines appear.
        /// </summary>
        readonly StringWriter console = new StringWriter(), log = new StringWriter();
        readonly TextWriter standardOut = Console.Out, standardError = Console.Error;

        public VoiceBeaconTests()
        {
            Console.SetOut(console);
            Console.SetError(log);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PRILAREX_BEACONS", null);
            Console.SetOut(standardOut);
            Console.SetError(standardError);
        }

        /// <summary>
        /// A registered customer on the main page, with the given beacons in range, once its offers show.
        /// </summary>
        static Phone StartRegistered(out string screen, string beacons)
        {
            // Set before the start so the phone sees these beacons from launch; null means no
            // beacon at all.
            Environment.SetEnvironmentVariable("PRILAREX_BEACONS", beacons);
            var phone = Device.StartRegistered(out screen);
            screen = Device.WaitFor(phone, screen, "Arroz Branco");
            return phone;
        }


        [Fact]
        public void SpokenSearchFillsTheBarAndSearches()
        {
            var phone = StartRegistered(out _, null);
            var listening = phone.Send("tap voiceButton");
            // Speaking nothing leaves the all-offers page with an empty search bar.
            var nothing = phone.Send("say");
            phone.Send("tap voiceButton");
            // Spoken text fills the bar and runs the search, which shows beer and no rice; back
            // then shows the bar keeping the term.
            var found = phone.Send("say cerveja");
            var back = phone.Send("back");
            phone.Stop();
            Assert.Contains("== activity: android.speech.action.RECOGNIZE_SPEECH ==", listening);
            Assert.Contains("== Todas Ofertas ==", nothing);
            Assert.Contains("[Buscar produtos: ] [microfone.png]", nothing);
            Assert.Contains("== Pesquisa ==", found);
            Assert.Contains("- Cerveja Pilsen Lata 350ml | De: R$ 4,29 | Por: R$ 3,49", found);
            Assert.DoesNotContain("Arroz", found);
            Assert.Contains("[Buscar produtos: cerveja] [microfone.png]", back);
        }

        [Fact]
        public void RadarShowsTheOffersOfTheBeaconInRange()
        {
            // A beacon entry the back end matches, so the radar lists its department's offers.
            var phone = StartRegistered(out _, $"{Uuid},100,2");
            phone.Send("tap menu");
            var radar = phone.Send("tap Radar de Ofertas");
            var confirm = phone.Send("tap Minha Lista");
            // Confirming adds the product to the list, and the department's counter goes from 0 to
            // 1.
            var added = phone.Send("Sim");
            var prices = phone.Send("tap setadireita2.png");
            phone.Send("OK");
            phone.Send("tap heartunliked.svg");
            phone.Stop();
            Assert.Contains("== Radar de Ofertas ==", radar);
            Assert.Contains("bebidas.jpg", radar);
            Assert.Contains("Prilarex Paulista - Bebidas circuloazul.png 0 [setadireita2.png]", radar);
            Assert.Contains("3 ofertas perto de você", radar);
            Assert.Contains("- Refrigerante de Cola 2L | De: R$ 10,99 | Por: R$ 8,49 | [Minha Lista] | heartunliked.svg | Cerveja Pilsen Lata 350ml", radar);
            Assert.Contains("Adicionar  Refrigerante de Cola 2L à lista de compras?", confirm);
            // console is read whole, so a toast raised by any earlier tap in the test counts.
            Assert.Contains("[toast] Refrigerante de Cola 2L adicionado à lista de compras", console.ToString());
            Assert.Contains("Prilarex Paulista - Bebidas circuloazul.png 1 [setadireita2.png]", added);
            Assert.Contains("Refrigerante de Cola 2L: R$ 8,49", prices);
            Assert.Contains("[toast] Você curtiu Refrigerante de Cola 2L.", console.ToString());
        }

        [Fact]
        public void RadarWithAnUnknownBeacon()
        {
            // The same UUID with other numbers, which the back end does not match, so the radar
            // shows no offers.
            var phone = StartRegistered(out _, Uuid + ",900,9");
            phone.Send("tap menu");
            var radar = phone.Send("tap Radar de Ofertas");
            phone.Stop();
            Assert.Contains("Nenhuma oferta por perto", radar);
            Assert.DoesNotContain("ofertas perto de você", radar);
        }

        [Fact]
        public void ConnectingByHandListsMarketsDepartmentsAndOffers()
        {
            var phone = StartRegistered(out _, null);
            phone.Send("tap menu");
            var radar = phone.Send("tap Radar de Ofertas");
            var markets = phone.Send("tap Conectar Manualmente   >");
            var departments = phone.Send("tap Prilarex Paulista");
            var offers = phone.Send("tap Hortifruti");
            // Pushes the manual beacon view for market id 3 on the UI thread, which gives the
            // no-beacon screen.
            UiThread.Main.Post(() => ((MasterDetailPage)Application.Current.MainPage).Detail.Navigation.PushAsync(new MarketsBeaconManualView("3")));
            var noBeacons = phone.Send("");
            // A new beacon is set while the app runs; after four backs, Tentar Novamente has to
            // pick it up and show that beacon's market and department.
            Environment.SetEnvironmentVariable("PRILAREX_BEACONS", $"{Uuid},200,1");
            foreach (var line in new[] { "back", "back", "back", "back" })
                phone.Send(line);
            var retried = phone.Send("tap Tentar Novamente");
            phone.Stop();
            Assert.Contains("Conectar Manualmente   >", radar);
            Assert.DoesNotContain("ofertas perto de você", radar);
            Assert.Contains("== Selecione o Mercado ==", markets);
            Assert.Contains("- Prilarex Paulista [setadireita2.png] | Av. Paulista, 1500 - Bela Vista, São Paulo", markets);
            Assert.Contains("- Prilarex Moema", markets);
            // Only the markets offered for manual connection appear in the list.
            Assert.DoesNotContain("Santo André", markets);
            Assert.Contains("- Hortifruti [setadireita2.png]\n- Bebidas [setadireita2.png]", departments.Replace("\r", ""));
            Assert.Contains("Prilarex Paulista - Hortifruti", offers);
            Assert.Contains("- Banana Prata | De: R$ 6,99 | Por: R$ 4,99 | Preço por quilo | Tomate Italiano", offers);
            Assert.Contains("Nenhum Beacon Cadastrado", noBeacons);
            Assert.Contains("Prilarex Moema - Padaria", retried);
        }

        [Fact]
        public void BeaconServiceStopsWithTheAppAndStartsAgainOnItsReturn()
        {
            var phone = StartRegistered(out _, null);
            phone.Stop();
            // Everything logged up to the stop.
            var stopped = log.ToString();
            MessagingCenter.Send(new StartLongRunningTaskMessage(), "StartLongRunningTaskMessage");
            // Substring keeps only what was logged after the stop, so the Started line must come
            // from the message.
            var restarted = log.ToString().Substring(stopped.Length);
            // Stops the restarted service so it does not outlive the test.
            Android.App.Application.Context.StopService(new Intent(Android.App.Application.Context, typeof(BeaconService)));
            Assert.Contains("D/BeaconService: Stopped", stopped);
            Assert.Contains("D/BeaconService: Started", restarted);
        }
    }
}
