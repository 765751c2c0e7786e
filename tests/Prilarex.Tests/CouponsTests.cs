using System.IO;
using System.Linq;
using AndroidHost;
using Prilarex.Bootstrap;
using Prilarex.Contracts.Services.General;
using Prilarex.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Prilarex.Tests
{
    public class CouponsTests
    {
        const string Demo = "7d1f0a2b9c4e4e4f8a51c3b2d6e8f901";

        /// <summary>Starts the app for a stored customer and opens the view model's page.</summary>
        static Phone Open<TViewModel>(string customer, out string screen, string dataFolder = null)
        {
            dataFolder ??= Device.NewDataFolder();
            File.WriteAllText(Path.Combine(dataFolder, "PropertyStore.json"),
                "{\"idcript\":{\"type\":\"System.String, System.Private.CoreLib\",\"value\":\"" + customer + "\"}," +
                "\"Selecionadomarket\":{\"type\":\"System.String, System.Private.CoreLib\",\"value\":\"Selecionado\"}}");
            var phone = Device.Start(out _, dataFolder);
            UiThread.Main.Post(() => AppContainer.Resolve<INavigationService>().NavigateToAsync<TViewModel>());
            screen = phone.Send("");
            return phone;
        }

        static T ViewModel<T>(Phone phone)
        {
            T viewModel = default;
            UiThread.Main.Post(() => viewModel = (T)((NavigationPage)Application.Current.MainPage).CurrentPage.BindingContext);
            phone.Send("");
            return viewModel;
        }

        [Fact]
        public void CouponsListEachCouponWithItsStatusColour()
        {
            var phone = Open<DiscountCouponsPageViewModel>(Demo, out var screen);
            var coupons = ViewModel<DiscountCouponsPageViewModel>(phone).DiscountCoupons;
            phone.Stop();
            Assert.Contains("3 cupons", screen);
            Assert.Contains("R$ 10,00 R$ 10 em Hortifruti Gerado em 06/06/2025 Válido ate 31/12/2030 Não Cumulativo Disponível", screen);
            Assert.Contains("15% na Padaria", screen);
            Assert.Contains("Frete Grátis", screen);
            Assert.DoesNotContain("você ainda não possui cupons", screen);
            Assert.Equal(new[] { ("Disponível", Color.Green), ("Utilizado", Color.Red), ("Expirado", Color.Blue) },
                coupons.Select(c => (c.Status_Cupom, c.Cor)));
        }

        [Fact]
        public void OpeningACouponShowsItsCode()
        {
            var phone = Open<DiscountCouponsPageViewModel>(Demo, out _);
            var screen = phone.Send("tap R$ 10 em Hortifruti");
            var code = ViewModel<DiscountCouponsBarCodePageViewModel>(phone);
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
            var phone = Open<DiscountCouponsPageViewModel>("0000", out var coupons);
            phone.Stop();
            phone = Open<FidelityViewModel>("0000", out var loyalty);
            phone.Stop();
            Assert.Contains("0 cupons", coupons);
            Assert.Contains("você ainda não possui cupons", coupons);
            Assert.Contains("Para pontuar efetue compras no supermercado e informe seu CPF", loyalty);
        }

        [Fact]
        public void LoyaltyShowsPointsSavingsAndPurchasesAlsoOffline()
        {
            var dataFolder = Device.NewDataFolder();
            var phone = Open<FidelityViewModel>(Demo, out var online, dataFolder);
            phone.Stop();
            System.Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", "1");
            try
            {
                phone = Open<FidelityViewModel>(Demo, out var offline, dataFolder);
                phone.Stop();
                Assert.Equal(online, offline);
            }
            finally
            {
                System.Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", null);
            }
            Assert.Contains("Olá, Maria\n260 pontos\nVocê já economizou R$ 32,70", online.Replace("\r", ""));
            Assert.Contains("- Prilarex Paulista | Compra em 20/05/2025 | Valor: R$ 186,40 186 pontos | Economia: R$ 23,10", online);
            Assert.Contains("- Prilarex Moema | Compra em 03/06/2025 | Valor: R$ 74,85 74 pontos | Economia: R$ 9,60", online);
        }
    }
}
