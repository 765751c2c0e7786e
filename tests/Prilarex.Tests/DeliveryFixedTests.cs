/*
 * Each test runs one pipe-separated script through Run, which signs up a customer, opens on-line
 * shopping from the menu and returns one text per line. Index 0 is "tap menu" and index 1 is "tap
 * Compre on-line", so a script's own lines start at 2. The To constants chain the taps that reach
 * each screen, so with ToOptions the options screen is at 5, and the address or payment screen is
 * at 6. Toast assertions work because Run puts whatever the device printed while a line ran in
 * front of that line's screen.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Prilarex.Tests
{
    /// <summary>
    /// The fixed-data delivery screens, opened from the registered menu's "Compre on-line":
    /// categories, sub-categories, products, cart, delivery options, address, payment and summary.
    /// </summary>
    public class DeliveryFixedTests
    {
        const string ToProducts = "tap Bebidas|tap Mercearia";
        const string ToCart = ToProducts + "|tap Carrinho";
        const string ToOptions = ToCart + "|tap Selecionar opções de entrega";
        const string ToAddress = ToOptions + "|tap Alterar Endereço";
        const string ToPayment = ToOptions + "|tap Selecionar forma de Pagamento";

        /// <summary>
        /// Signs a customer up, opens "Compre on-line" from the menu and sends the lines (split on
        /// '|'); returns, for each line, what the device printed (toasts) and then the screen.
        /// </summary>
        static string[] Run(string lines)
        {
            var console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(TextWriter.Synchronized(printed));
            var phone = Device.StartRegistered(out _);
            try
            {
                // ToArray forces every line to run inside the try; a lazy sequence returned as it
                // stands would only run after finally had already stopped the phone.
                return ("tap menu|tap Compre on-line|" + lines).Split('|').Select(line =>
                {
                    var screen = phone.Send(line);
                    // The printed text comes first and is cleared right after, so each entry holds
                    // only the output of its own line.
                    screen = printed + screen;
                    printed.GetStringBuilder().Clear();
                    return screen.Replace("\r", "");
                }).ToArray();
            }
            finally
            {
                phone.Stop();
                Console.SetOut(console);
            }
        }

        [Fact]
        public void MenuOpensCategoriesThenSubCategoriesThenProducts()
        {
            // Screens: 2 is the pull, 3 the sub-categories of Carnes, 4 the products, 5 the search
            // for "chileno", and 6 the emptied search, which brings every product back.
            var screens = Run("pull|tap Carnes|tap Açougue|type Buscar produtos chileno|type Buscar produtos ");
            Assert.Contains("== Categorias ==", screens[1]);
            Assert.Contains("\n- Bebidas\n- Carnes\n- Congelados\n- Higiene", screens[1]);
            // After the pull, "- Bebidas" must appear exactly once, so a refresh does not
            // duplicate categories.
            Assert.Single(screens[2].Split('\n'), l => l == "- Bebidas");
            Assert.Contains("\n- Mercearia\n- Limppeza\n- Açougue\n- Bebidas", screens[3]);
            Assert.Contains("== Compre on-line ==", screens[4]);
            Assert.Contains("- Vinho Tinto | De: R$ 12,99 | Por: R$ 12,00 | Limite de 5 por CPF | [Adicionar ao Carrinho] | heartunliked.svg | Cerveja Especial", screens[4]);
            Assert.Contains("- Vinho Chileno | De: R$ 24,99 | Por: R$ 13,94", screens[4]);
            Assert.Contains("- Vinho Chileno", screens[5]);
            Assert.DoesNotContain("Cerveja Especial", screens[5]);
            Assert.Contains("Cerveja Especial", screens[6]);
        }

        [Fact]
        public void ProductLikeAndAddShowTheirToasts()
        {
            var screens = Run(ToProducts + "|tap heartunliked.svg|tap Adicionar ao Carrinho");
            Assert.Contains("[toast] Gostei", screens[4]);
            Assert.Contains("[toast] Adicionado ao Carrinho", screens[5]);
        }

        [Fact]
        public void CartQuantityGoesUpAndDownToOne()
        {
            // Starting at 1 on the cart screen (index 4), the quantity goes 2, 3, then down to 2
            // and 1, and a third down stays at 1. The first subtotal is 12,99 + 12,99 = 25,98 for
            // the two wines at quantity one each.
            var screens = Run(ToCart + "|tap up_arrow.png|tap up_arrow.png|tap arrow_down.png|tap arrow_down.png|tap arrow_down.png");
            Assert.Contains("Subtotal do pedido : R$ 25,98\nTaxa de entrega : R$ 0,00\nTotal do pedido : R$ 25,98", screens[4]);
            Assert.Equal(new[] { "1", "2", "3", "2", "1", "1" },
                screens.Skip(4).Select(s => s.Split("- Vinho Chileno | R$ 12,99 | [up_arrow.png] | ")[1].Split(' ')[0]));
        }

        [Theory]
        [InlineData("tap Excluir", "Você deseja realmente remover este produto da sua lista de compras?", "[toast] Produto(s) da lista deletada com Sucesso!")]
        [InlineData("tap delete.svg", "Deseja criar uma nova lista e excluir sua lista atual?", null)]
        public void CartRemoveAndClearAskFirst(string line, string question, string toast)
        {
            // Screens: 5 is the first question, 6 follows "Não" with no toast, 7 is the question
            // again, and 8 follows "Sim". Excluir removes the Chileno line, leaving 12,99 and a
            // toast; with delete.svg both lines and the 25,98 subtotal are expected to remain.
            var screens = Run(ToCart + "|" + line + "|Não|" + line + "|Sim");
            Assert.Contains(question, screens[5]);
            Assert.DoesNotContain("[toast]", screens[6]);
            Assert.Contains(question, screens[7]);
            Assert.Equal(toast == null ? 1 : 0, screens[8].Split('\n').Count(l => l.StartsWith("- Vinho Chileno")));
            Assert.Single(screens[8].Split('\n'), l => l.StartsWith("- Vinho Montes Reserva Malbec"));
            Assert.Contains("Subtotal do pedido : R$ " + (toast == null ? "25,98" : "12,99"), screens[8]);
            if (toast != null) Assert.Contains(toast, screens[8]);
        }

        [Fact]
        public void DeliveryOptionsShowPickupAndHomeDelivery()
        {
            // Only the final screen is checked, after both options have been tapped.
            var screen = Run(ToOptions + "|tap Retirar na Loja Modelo|tap Entregar em Casa").Last();
            Assert.Contains("○ Retirar na Loja Modelo | Loja Modelo Av. Central, 000, Cidade Exemplo - UF | ○ Entregar em Casa | Rua das Flores, 10, Cidade Exemplo - UF", screen);
            Assert.DoesNotContain("! ", screen);
        }

        [Fact]
        public void AddressSavesAndReturnsToOptions()
        {
            // Screen 6 shows the stored address defaults in brackets; the save at 8 shows its
            // toast and returns to the delivery options.
            var screens = Run(ToAddress + "|type Rua Rua Nova|tap Salvar Endereço");
            Assert.Contains("Rua\n[: Rua Exemplo]\nNúmero\n[: 100]\nCEP\n[: 00000-000]", screens[6]);
            Assert.Contains("[toast] Save Succcess", screens[8]);
            Assert.Contains("== Opcoes de Entrega ==", screens[8]);
        }

        [Fact]
        public void AddressEmptyFieldShowsItsMessage()
        {
            var checks = new[]
            {
                ("Rua", "Você deve inserir sua Rua"), ("Número", "Você deve inserir seu Numero"), ("CEP", "Você deve inserir seu Cep"),
                ("Complemento", "Você deve inserir seu Complemento"), ("Referência", "Você deve inserir sua Referencia"),
                ("Bairro", "Você deve inserir seu Bairro"), ("Cidade", "Você deve inserir sua Cidade"), ("Estado", "Você deve inserir sua Estado"),
            };
            // Each field takes four lines: clear it, save, dismiss and refill it with "1", so the
            // form is complete again before the next field is cleared. The dialog for field i is
            // at 8 + 4i; the first is at 8 and the last, Estado, at 8 + 28 = 36.
            var screens = Run(ToAddress + string.Concat(checks.Select(c => $"|type {c.Item1} |tap Salvar Endereço|OK|type {c.Item1} 1")));
            for (var i = 0; i < checks.Length; i++)
                Assert.Contains("== dialog ==\nOps!\n" + checks[i].Item2 + "\n", screens[8 + 4 * i]);
        }

        [Fact]
        public void PaymentCardChoiceShowsTheBrand()
        {
            // Screens: 7 is the debit brand popup, 8 shows Elo chosen, 10 shows MasterCard on
            // credit after the popup at 9, and 12 shows Visa with the popup closed.
            var screens = Run(ToPayment + "|tap Cartão de Débito|tap Elo|tap Cartão de Crédito|tap MasterCard|tap Cartão de Crédito|tap Visa");
            Assert.Contains("== popup ==\n○ Elo\n○ MasterCard\n○ Visa", screens[7]);
            Assert.Contains("◉ Cartão de Débito\n○ Cartão de Crédito\nElo - Débito", screens[8]);
            Assert.Contains("○ Cartão de Débito\n◉ Cartão de Crédito\nMasterCard - Crédito", screens[10]);
            Assert.Contains("Visa - Crédito", screens[12]);
            Assert.DoesNotContain("== popup ==", screens[12]);
        }

        [Fact]
        public void PaymentCouponNeedsACode()
        {
            // Screen 6 shows the total before any coupon, 7 the dialog for an empty code, 8 its
            // dismissal, and 9 the coupon added.
            var screens = Run(ToPayment + "|type Ex: #cupom10 |OK|type Ex: #cupom10 #cupom10");
            Assert.Contains("Total do Pedido R$ 155,69", screens[6]);
            Assert.Contains("Ops!\nVocê deve inserir um Cupom", screens[7]);
            Assert.Contains("Cupom #cupom10 adicionado", screens[9]);
        }

        [Fact]
        public void PurchaseSummaryFinishesAndCleansAfterConfirm()
        {
            // Screens: 7 is the summary, 8 the order toast, 9 the clear-cart question, 10 the
            // "Não" with no toast, 11 the question again, and 12 the "Sim" with the clear toast.
            var screens = Run(ToPayment + "|tap Ver Resumo da Compra|tap Realizar Pedido|tap Limpar Carrinho|Não|tap Limpar Carrinho|Sim");
            Assert.Contains("== Confirmar Pedido ==", screens[7]);
            Assert.Contains("[toast] Ordem finalizada", screens[8]);
            Assert.Contains("Voce deseja limpar seu carrinho e ir para a pagina inicial do aplicativo?", screens[9]);
            Assert.DoesNotContain("[toast]", screens[10]);
            Assert.Contains("[toast] Limpar carrinho", screens[12]);
        }
    }
}
