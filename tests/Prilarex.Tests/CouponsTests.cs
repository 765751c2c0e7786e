/*
 * Checks the coupon and loyalty screens, mostly as the back end's demo customer, whose coupons and
 * purchases are fixed, and once as a new customer with none. Besides screen text, tests read the
 * view model bound to the page in the master-detail's Detail navigation to check values the screen
 * does not print, such as status colours and the QR link. The loyalty test repeats its screen
 * offline on the same data folder and expects identical text plus a no-connection toast.
 */
using System;
using System.IO;
using System.Linq;
using AndroidHost;
using Prilarex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Prilarex.Tests
{
    public class CouponsTests
    {
        /// <summary>Signs in again as the back end's demo customer (coupons 501 to 503, purchases 701 and 702) up to
        /// the main page's route.</summary>
        static Phone StartDemo(string dataFolder = null)
        {
            var phone = Device.Start(out _, dataFolder);
            // The sign-in path: log in with the demo e-mail and CPF, dismiss the success dialog,
            // leave the help guide, check the first market and save.
            foreach (var line in new[] { "tap Já sou cadastrado", "type E-mail maria.souza@exemplo.com.br", "type CPF 52998224725",
                "tap Entrar", "OK", "tap Continuar", "tap ☐", "tap Salvar" })
                phone.Send(line);
            return phone;
        }

        /// <summary>Opens a menu entry.</summary>
        static string Menu(Phone phone, string entry)
        {
            // The menu is reopened before each entry, so two entries can be visited in one run.
            phone.Send("tap menu");
            return phone.Send("tap " + entry);
        }

        /// <summary>The view model of the page shown in the main page's detail.</summary>
        static T ViewModel<T>(Phone phone)
        {
            T viewModel = default;
            // The cast and read run inside the posted lambda; the empty Send at 338 is what the
            // helper relies on for that lambda to have run before the value is returned.
            UiThread.Main.Post(() => viewModel = (T)((NavigationPage)((MasterDetailPage)Application.Current.MainPage).Detail).CurrentPage.BindingContext);
            phone.Send("");
            return viewModel;
        }

        [Fact]
        public void CouponsListEachCouponWithItsStatusColour()
        {
            var phone = StartDemo();
            var screen = Menu(phone, "Cupons de Desconto");
            var coupons = ViewModel<DiscountCouponsPageViewModel>(phone).DiscountCoupons;
            phone.Stop();
            Assert.Contains("3 cupons", screen);
            Assert.Contains("R$ 10,00 R$ 10 em Hortifruti Gerado em 06/06/2025 Válido ate 31/12/2030 Não Cumulativo Disponível", screen);
            Assert.Contains("15% na Padaria", screen);
            Assert.Contains("Frete Grátis", screen);
            Assert.DoesNotContain("você ainda não possui cupons", screen);
            // Statuses map to colours in list order: available is green, used is red, expired is
            // blue.
            Assert.Equal(new[] { ("Disponível", Color.Green), ("Utilizado", Color.Red), ("Expirado", Color.Blue) },
                coupons.Select(c => (c.Status_Cupom, c.Cor)));
        }

        [Fact]
        public void OpeningACouponShowsItsCode()
        {
            var phone = StartDemo();
            Menu(phone, "Cupons de Desconto");
            var screen = phone.Send("tap R$ 10 em Hortifruti");
            var code = ViewModel<DiscountCouponsBarCodePageViewModel>(phone);
            // Going back from the coupon's code returns to the list, still showing three coupons.
            var back = phone.Send("back");
            phone.Stop();
            Assert.Contains("R$ 10 em Hortifruti\nValor do Cupom\nR$ 10,00\nEstabelecimento\nPrilarex Paulista\nAv. Paulista, 1500 - São Paulo", screen.Replace("\r", ""));
            Assert.Contains("Válido em compras acima de R$ 50,00 no setor de hortifruti.", screen);
            Assert.DoesNotContain("você ainda não possui cupons", screen);
            Assert.Equal("https://prilarex.example/cupons/qr/HORTI10-501", code.LinkQrCode);
            Assert.Contains("3 cupons", back);
        }

        [Fact]
        public void NewCustomerHasNoCouponsNorPurchases()
        {
            var phone = Device.StartRegistered(out _);
            var coupons = Menu(phone, "Cupons de Desconto");
            var loyalty = Menu(phone, "Fidelidade");
            phone.Stop();
            Assert.Contains("0 cupons", coupons);
            Assert.Contains("você ainda não possui cupons", coupons);
            Assert.Contains("Para pontuar efetue compras no supermercado e informe seu CPF", loyalty);
        }

        [Fact]
        public void LoyaltyShowsPointsSavingsAndPurchasesAlsoOffline()
        {
            var dataFolder = Device.NewDataFolder();
            var phone = StartDemo(dataFolder);
            var online = Menu(phone, "Fidelidade");
            phone.Stop();
            var console = Console.Out;
            var toasts = new StringWriter();
            // The offline variable and the console are both undone in finally, so a failed
            // assertion leaves later tests online and printing normally.
            Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", "1");
            try
            {
                phone = Device.Start(out _, dataFolder);
                // The console is redirected only after the restart, so only toasts from opening
                // the loyalty screen are captured.
                Console.SetOut(toasts);
                var offline = Menu(phone, "Fidelidade");
                phone.Stop();
                // The offline screen must equal the one seen online, so its data has to come from
                // the first run on this same folder.
                Assert.Equal(online, offline);
                Assert.Contains("[toast] Sem Conexão com a Internet !", toasts.ToString());
            }
            finally
            {
                Console.SetOut(console);
                Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", null);
            }
            // Points and savings add up from the two purchases: 186 + 74 = 260 points and R$ 23,10
            // + R$ 9,60 = R$ 32,70.
            Assert.Contains("Olá, Maria\n260 pontos\nVocê já economizou R$ 32,70", online.Replace("\r", ""));
            Assert.Contains("- Prilarex Paulista | Compra em 20/05/2025 | Valor: R$ 186,40 186 pontos | Economia: R$ 23,10", online);
            Assert.Contains("- Prilarex Moema | Compra em 03/06/2025 | Valor: R$ 74,85 74 pontos | Economia: R$ 9,60", online);
        }
    }
}
