/*
 * Checks where the app starts: a new data folder opens on registration, and a customer who
 * registers without a market lands on the help guide, both right after registering and after a
 * restart on the same folder.
 */
using Xunit;

namespace Prilarex.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewCustomerStartsOnRegistration()
        {
            var phone = Device.Start(out var screen);
            phone.Stop();
            Assert.Contains("Crie sua conta", screen);
            Assert.Contains("[Já sou cadastrado]", screen);
        }

        [Fact]
        public void RegisteredCustomerWithoutMarketRestartsOnHelpGuide()
        {
            var data = Device.NewDataFolder();
            var phone = Device.Start(out var screen, data);
            // A fresh CPF and a fresh address each run keep the back end from refusing the
            // registration as a duplicate.
            foreach (var line in new[] { "type Nome Ana Lima", "type CPF " + Device.NewCpf(), $"type E-mail {System.Guid.NewGuid():N}@example.com",
                "type CEP 01310100", "tap toggleAccept", "tap Entrar", "OK" })
                screen = phone.Send(line);
            phone.Stop();
            Assert.Contains("Guia de ajuda", screen);

            Device.Start(out screen, data).Stop();
            Assert.Contains("Guia de ajuda", screen);
        }
    }
}
