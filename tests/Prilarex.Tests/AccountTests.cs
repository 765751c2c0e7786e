/*
 * Drives the account flow through a text-driven phone harness: each test starts a phone, sends
 * typed or tapped lines, and asserts on the screen text each line returns and on the JSON property
 * file the app writes into the phone's data folder. The tests cover registration through the help
 * guide and market choice, the order of registration checks and server refusals, a repeated CPF
 * followed by sign-in, logout after a confirm, and skipping registration. Persistence is checked
 * by restarting a phone on the same data folder. GlobalVariablesClass fields are read after the
 * phone stops to see the navigation status and the session the app left behind.
 */
using System;
using System.IO;
using Prilarex.Constants;
using Prilarex.GlobalClasses;
using Prilarex.ViewModels;
using Prilarex.Views;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;

namespace Prilarex.Tests
{
    public class AccountTests
    {
        /// <summary>What the app stored in its data folder's properties.</summary>
        static string Stored(string dataFolder) => File.ReadAllText(Path.Combine(dataFolder, "PropertyStore.json"));

        /// <summary>The main page's route: the home offers.</summary>
        static void OnMainRoute(string screen) => Assert.Contains("== Todas Ofertas ==", screen);

        [Fact]
        public void NewCustomerRegistersPassesHelpGuideSavesMarketAndRestartsOnMain()
        {
            // A folder of its own, kept for the restart at 45, so the second start reads only what
            // this run saved.
            var data = Device.NewDataFolder();
            var phone = Device.Start(out var screen, data);
            // A fresh CPF and a GUID-based e-mail keep this registration from meeting the "already
            // registered" refusals that the other tests provoke on purpose.
            foreach (var line in new[] { "type Nome Ana Lima", "type CPF " + Device.NewCpf(), $"type E-mail {Guid.NewGuid():N}@example.com",
                "type Telefone 11988000088", "type CEP 01310100", "tap toggleAccept" })
                phone.Send(line);
            Assert.Contains("Cadastro efetuado com sucesso!", phone.Send("tap Entrar"));
            // Dismissing the success dialog lands on the help guide, not on the market list, so
            // "Continuar" is needed at 35.
            Assert.Contains("Guia de ajuda", phone.Send("OK"));
            Assert.Contains("\"idcript\"", Stored(data));
            Assert.Contains("\"Cadastrado\"", Stored(data));
            Assert.Equal(CheckRegisterPageActive.RegisterClient, GlobalVariablesClass.statusTypeNavigation);
            Assert.Contains("☐ Prilarex Paulista", phone.Send("tap Continuar"));
            // Two taps on ☐ check two markets, so the save at 38 is refused; the single tap on ☑
            // at 40 unchecks one and leaves exactly one selected.
            phone.Send("tap ☐");
            phone.Send("tap ☐");
            Assert.Contains("Selecione apenas um mercado de preferência", phone.Send("tap Salvar"));
            phone.Send("OK");
            phone.Send("tap ☑");
            OnMainRoute(phone.Send("tap Salvar"));
            // The market status is read only after the phone stops; with it saved, the restart at
            // 45 must open straight on the offers.
            phone.Stop();
            Assert.Contains("\"Selecionado\"", Stored(data));

            // The screen handed back by Start is the first one shown, so stopping at once still
            // lets its route be checked.
            phone = Device.Start(out screen, data);
            phone.Stop();
            OnMainRoute(screen);
        }

        [Fact]
        public void RegisterChecksInOrderThenServerRefusals()
        {
            // Fields stay filled across steps, so each row adds one input and expects the message
            // for the next missing or wrong field: name, CPF, a phone number when one is typed
            // (the short one is refused and the ten-digit one clears it), e-mail, CEP, acceptance
            // of the terms, no connection, then the server's refusals.
            var phone = Device.Start(out var screen);
            (string Line, string Message)[] steps =
            {
                ("", "Você deve inserir seu Nome."),
                ("type Nome Ana Lima", "Você deve inserir seu CPF"),
                ("type CPF 11144477735", "Você deve inserir um E-mail."),
                ("type Telefone 1198800", "Digite um telefone válido, ex:(11)98800-0088"),
                ("type Telefone 1130001500", "Você deve inserir um E-mail."),
                ("type E-mail maria.souza@exemplo.com.br", "Você deve inserir seu Cep."),
                ("type CEP 01310100", "Você deve aceitar o Termo de Uso"),
                ("tap toggleAccept", "Verifique sua conexão com a internet."),
                ("type CPF 12345678900", "CPF Inválido"),
                ("type CPF " + Device.NewCpf(), "Este e-mail já está cadastrado."),
            };
            // The fixed e-mail is the one the coupon tests sign in with, so once a fresh CPF is
            // valid the back end refuses that e-mail as already registered.
            foreach (var step in steps)
            {
                phone.Send(step.Line);
                // The offline variable is set only for the submit after the terms toggle, and is
                // cleared again at 72 so every later step reaches the back end.
                Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", step.Line == "tap toggleAccept" ? "1" : null);
                screen = phone.Send("tap Entrar");
                Environment.SetEnvironmentVariable("PRILAREX_OFFLINE", null);
                Assert.Contains(step.Message, screen);
                // Each step ends by dismissing its dialog so the next line reaches the form.
                phone.Send("OK");
            }
            phone.Stop();
        }

        [Fact]
        public void SecondRegistrationWithSameCpfRefusedThenSignInAgain()
        {
            var cpf = Device.NewCpf();
            var email = $"{Guid.NewGuid():N}@example.com";
            var phone = Device.Start(out var screen);
            foreach (var line in new[] { "type Nome Ana Lima", "type CPF " + cpf, "type E-mail " + email, "type CEP 01310100", "tap toggleAccept" })
                phone.Send(line);
            Assert.Contains("Cadastro efetuado com sucesso!", phone.Send("tap Entrar"));
            phone.Send("OK");
            phone.Stop();

            // A new data folder starts the app unregistered again, and the "outra." prefix changes
            // only the e-mail, so the CPF alone triggers the refusal at 95.
            var data = Device.NewDataFolder();
            phone = Device.Start(out screen, data);
            foreach (var line in new[] { "type Nome Ana Lima", "type CPF " + cpf, "type E-mail outra." + email, "type CEP 01310100", "tap toggleAccept" })
                phone.Send(line);
            Assert.Contains("Este CPF já está cadastrado.", phone.Send("tap Entrar"));
            phone.Send("OK");
            Assert.Contains("Login", phone.Send("tap Já sou cadastrado"));
            // Opening the terms prints an "[open]" line instead of changing the screen, so Console
            // is captured just around that tap and restored before the assertion.
            var console = Console.Out;
            var opened = new StringWriter();
            Console.SetOut(opened);
            phone.Send("tap Ler Termos de Uso");
            Console.SetOut(console);
            Assert.Contains("[open] https://portal.example/termos/visualizar", opened.ToString());
            Assert.Contains("Preencher todos os campos", phone.Send("tap Entrar"));
            phone.Send("OK");
            // The right CPF with another e-mail is refused, so the sign-in needs the pair to
            // match.
            phone.Send("type E-mail ninguem@example.com");
            phone.Send("type CPF " + cpf);
            Assert.Contains("Não encontramos um cadastro com este e-mail e CPF.", phone.Send("tap Entrar"));
            phone.Send("OK");
            phone.Send("type E-mail " + email);
            Assert.Contains("Login realizado com sucesso!", phone.Send("tap Entrar"));
            Assert.Contains("Guia de ajuda", phone.Send("OK"));
            Assert.Contains("\"idcript\"", Stored(data));
            // After sign-in the market page asks for a choice, as no market was saved in this
            // folder.
            Assert.Contains("Selecione o mercado", phone.Send("tap Continuar"));
            phone.Stop();
        }

        [Fact]
        public void LogoutAfterConfirmOpensRegistrationAndForgetsTheSession()
        {
            var data = Device.NewDataFolder();
            var phone = Device.StartRegistered(out _, data);
            // Device.Customer reads the customer id from the folder; it is used at 130 to check
            // that no trace of the session stays in either stored file.
            var customer = Device.Customer(data);
            // Logout is triggered by calling the menu handler on the UI thread through MainPage's
            // Master, and "accept" answers its confirm.
            UiThread.Main.Post(() => ((MenuView)((MasterDetailPage)Application.Current.MainPage).Master).LogoutClicked(null, EventArgs.Empty));
            var screen = phone.Send("accept");
            phone.Stop();
            Assert.Contains("Crie sua conta", screen);
            Assert.DoesNotContain("[menu]", screen);
            Assert.Empty(GlobalVariablesClass.id_criptGlobal);
            Assert.DoesNotContain(customer, Stored(data) + File.ReadAllText(Path.Combine(data, "settings.json")));
        }

        [Fact]
        public void SkipGoesToMainAsNotRegistered()
        {
            var data = Device.NewDataFolder();
            var phone = Device.Start(out var screen, data);
            // The skip button is absent from the screen, so its command is run straight from the
            // registration page's view model, and the empty Send at 140 returns the screen that
            // follows.
            Assert.DoesNotContain("Continue sem Cadastro", screen);
            UiThread.Main.Post(() => ((RegistrationViewModel)((NavigationPage)Application.Current.MainPage).CurrentPage.BindingContext).NotRegisterCommand.Execute(null));
            screen = phone.Send("");
            phone.Stop();
            Assert.Equal(CheckRegisterPageActive.NotRegistered, GlobalVariablesClass.statusTypeNavigation);
            OnMainRoute(screen);
            // This passes either when no property file was written or when the file has no idcript
            // entry.
            Assert.False(File.Exists(Path.Combine(data, "PropertyStore.json")) && Stored(data).Contains("idcript"));
        }
    }
}
