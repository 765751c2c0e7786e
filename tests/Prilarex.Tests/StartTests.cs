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
    }
}
