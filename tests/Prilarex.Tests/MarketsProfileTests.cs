/*
 * Drives a registered customer through the menu's markets list, a market's detail, the
 * notifications and the profile screen. Each test checks the rendered screen text and, where it
 * matters, the profile the back end returns. Open and Printed capture everything the device writes
 * to the console while a tap runs, so toasts and opened addresses can be asserted beside the
 * screen. The offline tests first fill a data folder while online, then restart on that same
 * folder under PRILAREX_OFFLINE, so what they check is cached content.
 */
using System;
using System.IO;
using System.Net.Http;
using AndroidHost;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Prilarex.Tests
{
    /// <summary>Markets and a market's detail, notifications and the profile, opened from the menu by a registered customer.</summary>
    public class MarketsProfileTests
    {
        /// <summary>Opens a menu entry and returns what the device printed (toasts) and the screen.</summary>
        static string Open(Phone phone, string entry)
        {
            // The menu has to be open before its entry can be tapped; only the second tap's
            // console output is captured.
            phone.Send("tap menu");
            return Printed(() => phone.Send("tap " + entry));
        }

        /// <summary>What the device printed on its console (toasts, opened addresses) while the action ran, then the screen it returned.</summary>
        static string Printed(Func<string> action)
        {
            // Console.Out is process-wide, so the previous writer is saved and put back in the
            // finally block even when the action throws; otherwise later code would keep writing
            // into this StringWriter.
            var console = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                var screen = action();
                // The printed text comes first and the screen after it, so a toast appears ahead
                // of the screen it was raised on.
                return output + screen;
            }
            finally { Console.SetOut(console); }
        }

        /// <summary>The customer's profile as the back end keeps it.</summary>
        static JObject Profile(string customer) => Device.Post("meu_perfil", ("id_cript", customer));

        [Fact]
        public void MarketsByDistanceWithPinsThenDetailWithPinAndSite()
        {
            // The value given as PRILAREX_POSITION is the customer location that the listed
            // distances are measured from.
            Device.With("PRILAREX_POSITION", "-23.60,-46.66", () =>
            {
                var phone = Device.StartRegistered(out _);
                var screen = Open(phone, "Mercados");
                Assert.Contains("3 próximos a você", screen);
                Assert.Contains("(pin) Você está aqui", screen);
                // Sorted by distance, the nearer market at 0,5 km must come before the one at 4,3
                // km; the screen is passed as the failure message so a wrong order shows what was
                // listed.
                var moema = screen.IndexOf("- 0,5 km | Prilarex Moema");
                Assert.True(moema >= 0 && moema < screen.IndexOf("- 4,3 km | Prilarex Paulista"), screen);
                screen = phone.Send("tap Prilarex Moema");
                foreach (var shown in new[] { "Prilarex Moema", "Segundas à Sextas 07:00 às 23:00", "moema@prilarex.example", "(11) 3000-2900", "Av. Ibirapuera, 2900 - Moema São Paulo", "(pin) Prilarex Moema" })
                    Assert.Contains(shown, screen);
                Assert.Matches("(Aberto|Fechado) Ir para o Site", screen);
                // Opening the site shows only on the console, so this tap goes through Printed.
                Assert.Contains("[open] https://prilarex.example/lojas/moema", Printed(() => phone.Send("tap Ir para o Site")));
                // Back from the detail has to land on the distance-sorted list again.
                Assert.Contains("3 próximos a você", phone.Send("back"));
                phone.Stop();
            });
        }

        [Fact]
        public void MarketsWithoutPositionAskForLocationAndListUnordered()
        {
            var phone = Device.StartRegistered(out _);
            var screen = Open(phone, "Mercados");
            // With no position set, opening markets opens the location settings activity, and
            // backing out of it leaves the list.
            Assert.Contains("== activity: android.settings.LOCATION_SOURCE_SETTINGS ==", screen);
            screen = phone.Send("back");
            // The phone is stopped before the assertions, so a failing assert does not leave it
            // running.
            phone.Stop();
            // Each market still has its pin, but without a position there is no own pin and no km
            // column, and rows show only name and street.
            Assert.Contains("(pin) Prilarex Paulista", screen);
            Assert.DoesNotContain("Você está aqui", screen);
            Assert.Contains("- Prilarex Paulista | Av. Paulista, 1500 - Bela Vista", screen);
            Assert.DoesNotContain(" km |", screen);
        }

        [Fact]
        public void NotificationsListed()
        {
            var phone = Device.StartRegistered(out _);
            var screen = Open(phone, "Notificações");
            phone.Stop();
            // A notification row joins title, text and date on one line, and the empty-list
            // message must be absent.
            Assert.Contains("- Novo encarte | O Encarte da Semana já está disponível no app. 02/06/2025", screen);
            Assert.Contains("- Festival da Padaria |", screen);
            Assert.DoesNotContain("Nenhuma notificação recebida!", screen);
        }

        [Fact]
        public void OfflineMarketsNotificationsAndProfileComeFromTheCache()
        {
            // One data folder shared by both phases carries the cache from the online run into the
            // offline one.
            var data = Device.NewDataFolder();
            // Declared outside the lambdas because it is started inside the first block and reused
            // after it.
            Phone phone = null;
            Device.With("PRILAREX_POSITION", "-23.56,-46.65", () =>
            {
                phone = Device.StartRegistered(out _, data);
                // Opening markets inside the position block stores a distance-sorted list;
                // notifications and profile are then opened online to cache them too.
                Open(phone, "Mercados");
            });
            Open(phone, "Notificações");
            Assert.Contains("Cliente Teste", Open(phone, "Meu Perfil"));
            phone.Stop();

            Device.With("PRILAREX_OFFLINE", "1", () =>
            {
                // Device.Start, not StartRegistered, restarts on the already registered folder.
                phone = Device.Start(out _, data);
                var markets = Open(phone, "Mercados");
                // Back leaves the markets list before the next menu entry is opened.
                phone.Send("back");
                var notifications = Open(phone, "Notificações");
                var profile = Open(phone, "Meu Perfil");
                phone.Stop();
                // Each screen must show the no-connection toast and still render the cached data,
                // including the 0,6 km distance computed during the online run.
                Assert.Contains("[toast] Sem Conexão com a Internet !", markets);
                Assert.Contains("- 0,6 km | Prilarex Paulista", markets);
                Assert.Contains("[toast] Sem Conexão com a Internet !", notifications);
                Assert.Contains("- Novo encarte |", notifications);
                Assert.Contains("[toast] Sem Conexão com a Internet !", profile);
                Assert.Contains("Olá, Cliente", profile);
            });
        }

        [Fact]
        public void ProfileChecksInOrderThenBackEndRefusalThenUpdate()
        {
            var data = Device.NewDataFolder();
            var phone = Device.StartRegistered(out _, data);
            var screen = Open(phone, "Meu Perfil");
            Assert.Contains("Olá, Cliente", screen);
            Assert.Contains("[: Cliente Teste]", screen);
            // A fresh address each run, so the final update is never refused as already
            // registered.
            var email = Guid.NewGuid().ToString("N") + "@example.com";
            (string Line, string Message)[] steps =
            {
                ("type txtDataNasc ", "Você deve inserir sua data de Nascimento"),
                ("type txtDataNasc 01021990", "Você deve inserir seu Telefone"),
                ("type txtCelular 11988", "Digite um telefone válido, ex:(11)98800-0088"),
                ("type txtCelular 11988000088", null),
                ("type txtEmail ", "Você deve inserir seu Email"),
                ("type txtEmail maria.souza@exemplo.com.br", "Você deve escolher o Genero"),
                ("pick Escolha o Gênero Outros", null),
                ("type txtNome ", "Você deve inserir seu Nome."),
                ("type txtNome Cliente Novo", "Este e-mail já está cadastrado."),
                ("type txtEmail " + email, "Atualizado com Sucesso!"),
            };
            // Each step corrects what the previous message complained about, so the next check
            // surfaces. The checks come in this order: birth date, phone present, phone format,
            // email, gender, name, then the back end refusing an address already taken. The last
            // step uses the unique address and succeeds.
            foreach (var (line, message) in steps)
            {
                phone.Send(line);
                // A null message marks a field change with no submit after it.
                if (message == null) continue;
                Assert.Contains(message, phone.Send("tap Atualizar"));
                // OK dismisses the message dialog before the next field is typed.
                phone.Send("OK");
            }
            phone.Stop();
            // The back end keeps the update: the typed phone digits come back formatted, the birth
            // date gets slashes, and gender Outros is stored as "3".
            var profile = Profile(Device.Customer(data));
            Assert.Equal("Cliente Novo", (string)profile["nome"]);
            Assert.Equal("01/02/1990", (string)profile["data_nasc"]);
            Assert.Equal("3", (string)profile["genero"]);
            Assert.Equal(email, (string)profile["email"]);
            Assert.Equal("(11)98800-0088", (string)profile["celular"]);
        }

        [Fact]
        public void ProfileNameCheckOfflineOnAPhoneWithNothingCached()
        {
            var registered = Device.NewDataFolder();
            // This first folder only registers a customer; it is left behind once its
            // PropertyStore.json is copied.
            Device.StartRegistered(out _, registered).Stop();
            var data = Device.NewDataFolder();
            // Copying only PropertyStore.json keeps the registration but none of the cached
            // screens, so the offline profile opens with empty fields.
            File.Copy(Path.Combine(registered, "PropertyStore.json"), Path.Combine(data, "PropertyStore.json"));
            Device.With("PRILAREX_OFFLINE", "1", () =>
            {
                var phone = Device.Start(out _, data);
                Open(phone, "Meu Perfil");
                // With no name on screen, the update is refused with the name message.
                var screen = phone.Send("tap Atualizar");
                phone.Send("OK");
                phone.Stop();
                Assert.Contains("Você deve inserir seu Nome.", screen);
            });
        }

        [Fact]
        public void ProfilePhotoFromGalleryAndCameraIsStoredAndCancelledPhotoIsNot()
        {
            var data = Device.NewDataFolder();
            var phone = Device.StartRegistered(out _, data);
            var customer = Device.Customer(data);
            Open(phone, "Meu Perfil");
            phone.Send("tap Alterar Foto");
            // Opening the photo chooser and backing out must not crash, whether it was opened from
            // the button or from the camera icon.
            Assert.DoesNotContain("! crash", phone.Send("back"));
            phone.Send("tap camerabranca.svg");
            Assert.DoesNotContain("! crash", phone.Send("back"));
            Assert.Contains("[Galeria]", phone.Send("tap Alterar Foto"));
            phone.Send("tap Galeria");
            // Picking from the gallery with no photo supplied stores nothing, so the profile's
            // photo stays empty.
            Assert.True(string.IsNullOrEmpty((string)Profile(customer)["foto"]));

            var photo = Path.Combine(data, "photo.png");
            // A small file whose exact bytes are compared after the upload and download.
            File.WriteAllBytes(photo, new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 });
            // Inside the block, PRILAREX_PHOTO names that file as the picked photo.
            Device.With("PRILAREX_PHOTO", photo, () =>
            {
                phone.Send("tap Alterar Foto");
                phone.Send("tap Galeria");
                var gallery = (string)Profile(customer)["foto"];
                // The stored photo address must carry the customer's id, and downloading it must
                // return the bytes that were written.
                Assert.Contains("/webservices/foto/" + customer, gallery);
                using var client = new HttpClient();
                Assert.Equal(File.ReadAllBytes(photo), client.GetByteArrayAsync(gallery).Result);

                Assert.Contains("[Câmera]", phone.Send("tap camerabranca.svg"));
                phone.Send("tap Câmera");
                // A camera pick replaces the photo, so the stored address must change.
                Assert.NotEqual(gallery, (string)Profile(customer)["foto"]);
            });
            phone.Stop();
        }

        [Fact]
        public void DeleteAccountAfterConfirmOpensRegistration()
        {
            var data = Device.NewDataFolder();
            var phone = Device.StartRegistered(out _, data);
            var customer = Device.Customer(data);
            Open(phone, "Meu Perfil");
            // Delete opens a confirm offering Excluir Conta; cancelling returns to the profile,
            // and the back end still reports the customer with "mensagem" true.
            Assert.Contains("[Excluir Conta]", phone.Send("tap Excluir Cadastro"));
            Assert.Contains("[Excluir Cadastro]", phone.Send("Cancelar"));
            Assert.Equal("true", (string)Profile(customer)["mensagem"]);
            phone.Send("tap Excluir Cadastro");
            // Confirming deletes the account: the app falls back to registration with no menu, the
            // back end no longer finds the customer, and the stored properties lose the idcript
            // key.
            var screen = phone.Send("Excluir Conta");
            phone.Stop();
            Assert.Contains("Crie sua conta", screen);
            Assert.DoesNotContain("[menu]", screen);
            Assert.Equal("Cliente não encontrado.", (string)Profile(customer)["retorno"]);
            Assert.DoesNotContain("idcript", File.ReadAllText(Path.Combine(data, "PropertyStore.json")));
        }
    }
}
